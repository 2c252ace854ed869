/*
 * Unmutes the attached AudioSource for a short burst on each perform call, and Update mutes it
 * again afterwards.
 */
using UnityEngine;

public class ActionAudioVolumeUp : Action {

	private const float PLAYING_TIME = 0.05f;
	private float currentTime;
	private bool isPlaying;
	private AudioSource audio;

	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource>();
		
	}
	
	// Update is called once per frame
	void Update () {
		if(isPlaying) {
			currentTime -= Time.deltaTime;
			if(currentTime < 0) {
				isPlaying = false;
				audio.volume = 0f;
			}
		}
	}

	public override void perform()
	{
		isPlaying = true;
		audio.volume = 1f;
		// Repeated calls restart the 0.05 second window, keeping the sound audible.
		currentTime = PLAYING_TIME;
	}
}
