/*
 * Action that calls onPlay on the assigned AudioFXFeedback, whatever the sound's actual state.
 */
using UnityEngine;

public class ActionPlayAudioFXFeedback : Action 
{
	public AudioFXFeedback audioFXFeedback;

	public override void perform ()
	{
		audioFXFeedback.onPlay();
	}
}
