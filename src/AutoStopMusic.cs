using UnityEngine;

/// <summary>
/// Auto stop music.
/// </summary>
public class AutoStopMusic : MonoBehaviour
{
	
	// Use this for initialization
	void Start()
	{
		// Does nothing when no MusicController exists.
		if(MusicController.Instance != null)
		{
			MusicController.Instance.stop();
		}
	}
}
