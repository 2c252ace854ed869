using UnityEngine;

/// <summary>
/// Starts the analytics session with the full-version key only.
/// </summary>
public class FlurryController : MonoBehaviour 
{
	public string apiKey_fullVersion = "<api_key>";
	public string apiKey_liteVersion = "<api_key>";

	// Use this for initialization
	void Start () {

		FlurryBinding.startSession(apiKey_fullVersion); // start session

	}
	
}
