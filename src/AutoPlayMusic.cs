using UnityEngine;

/// <summary>
/// Auto play music.
/// </summary>
public class AutoPlayMusic : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		// Does nothing when no IngameMusicController exists.
		if(IngameMusicController.Instance != null)
		{
			IngameMusicController.Instance.playIntro();
		}
	}
}
