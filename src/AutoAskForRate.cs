using UnityEngine;

/// <summary>
/// Auto ask for rate.
/// </summary>
public class AutoAskForRate : MonoBehaviour
{
	
	public string iTunesURL = "<iTune_URL>";
	
	// Use this for initialization
	void Start()
	{
		// Asks for a review through Prime31 Etcetera when this object starts.
		EtceteraBinding.askForReview(3, 2, "Laland", "If you like Laland, please rate it! Thanks.", iTunesURL);
	}
}
