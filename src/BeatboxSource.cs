/*
 * A two-state beatbox pad that tracks WAITING or PLAYING and mirrors each change to its
 * BeatboxSourceFeedback. play and stop act only from the opposite state and log an error
 * otherwise.
 */
using UnityEngine;

/// <summary>
/// Beatbox source.
/// </summary>
public class BeatboxSource : MonoBehaviour
{
	public const State WAITING = State.WAITING;
	public const State PLAYING = State.PLAYING;
	
	public enum State{
		WAITING,
		PLAYING
	}
	
	public State state;
	public BeatboxController beatboxController;
	public int channel;
	
	public bool isFree{
		get{
			return state == WAITING;
		}
	}
	
	public void play(){
		if(state != WAITING){
			Debug.LogError(gameObject.name + ": play in "+state);
			return;
		}
		state = PLAYING;
		// Requires a BeatboxSourceFeedback on the same GameObject.
		GetComponent<BeatboxSourceFeedback>().play();
	}
	
	public void stop(){
		if(state != PLAYING){
			Debug.LogError(gameObject.name + ": stop in "+state);
			return;
		}
		state = WAITING;
		GetComponent<BeatboxSourceFeedback>().stop();
	}
}
