/*
 * Mirrors whether an AudioFX sound is playing as a two-state machine and calls the onPlay or
 * onStop hook on each change. Update polls isPlaying every frame and flips state only when the two
 * disagree, so each hook fires once per edge. Subclasses override the empty hooks and the
 * per-frame update.
 */
using UnityEngine;

public class AudioFXFeedback : MonoBehaviour 
{
	
	public enum State
	{
		STOP,
		PLAY
	}
	public State state;
	
	public AudioFX audioFX;

	public bool isPlaying
	{
		get
		{
			return audioFX.fx.isPlaying;
		}
	}

	// Use this for initialization
	void Start () 
	{
		// Start calls a hook but leaves state at its serialized value; if they disagree, the first
		// Update fires the same hook a second time.
		if(isPlaying)
		{
			onPlay();
		}
		else
		{
			onStop();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		switch(state)
		{
			case State.STOP :
				stopBehavior();
				break;
			case State.PLAY :
				playBehavior();
				break;
		}

		// Runs every frame after the transition check, whatever the state.
		update();
	}

	void stopBehavior()
	{
		if(isPlaying)
		{
			state=State.PLAY;
			onPlay();
		}

	}

	void playBehavior()
	{
		if(!isPlaying)
		{
			state=State.STOP;
			onStop();
		}
	}

	protected virtual void update()
	{


	}

	public virtual void onPlay()
	{




	}

	public virtual void onStop()
	{




	}

}
