/*
 * Starts playback of the AudioSource on the same object whenever perform is called.
 */
using UnityEngine;

public class ActionPlayAudio : Action {

	private AudioSource audio;

	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource>();
	}

	public override void perform()
	{
		audio.Play();
	}
}
