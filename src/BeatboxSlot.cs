using UnityEngine;

/// <summary>
/// Beatbox slot.
/// </summary>
public class BeatboxSlot : MonoBehaviour
{
	public const State WAITING = State.WAITING;
	public const State PLAYING = State.PLAYING;
	
	public enum State{
		WAITING,
		PLAYING
	}
	
	public State state;
	
	public BeatboxSlotFeedback beatboxSlotFeedback;
	public BeatboxController beatboxController;
	public BeatboxSource source;
	private AudioFX currentAudioFX;
	/// <summary>
	/// Play order; the lowest id marks the slot reused first.
	/// </summary>
	public int id;
	
	public bool isFree{
		get{
			return state == WAITING;
		}
	}
	
	/// <summary>
	/// Only a waiting slot can start; otherwise it logs an error and keeps its state.
	/// </summary>
	public void play(BeatboxSource s, int id){
		if(state != WAITING){
			Debug.LogError(gameObject.name + ": play in "+state);
			return;
		}
		state = PLAYING;
		this.id = id;
		source = s;
		currentAudioFX = beatboxController.beatboxContainer.play(s.channel);
		beatboxSlotFeedback.play(s);
	}
	
	public void stop(){
		if(state != PLAYING){
			Debug.LogError(gameObject.name + ": stop in "+state);
			return;
		}
		state = WAITING;
		// Callers must read source before stop, because it is cleared here.
		source = null;
		// The container gives null, playing nothing, for a channel it does not hold or with effects off.
		if(currentAudioFX != null) currentAudioFX.stop();
		beatboxSlotFeedback.stop();
	}
}
