using UnityEngine;

/// <summary>
/// onPlay shows the feedback for duration seconds: onParticularPlay, then
/// particularPlayingBehavior every frame, then onParticularPlayFinish; particularWaitingBehavior
/// runs every frame in between.
/// </summary>
public abstract class InstrumentFeedback : MonoBehaviour
{
	public enum State
	{
		WAITING,
		PLAYING
	}
	public State state;

	public float duration = 0.5f;
	public float currentTime;

	void Update()
	{
		switch(state)
		{
			case State.WAITING:
				particularWaitingBehavior();
				break;
			case State.PLAYING:
				playingBehavior();
				break;
		}
	}

	private void playingBehavior()
	{
		currentTime += Time.deltaTime;
		particularPlayingBehavior();
		if(currentTime >= duration){
			state = State.WAITING;
			onParticularPlayFinish();
		}
	}

	/// <summary>
	/// A play during a play starts the time again.
	/// </summary>
	public void onPlay()
	{
		state = State.PLAYING;
		currentTime = 0;
		onParticularPlay(duration);
	}

	protected abstract void particularWaitingBehavior();

	protected abstract void particularPlayingBehavior();

	protected abstract void onParticularPlayFinish();

	protected abstract void onParticularPlay(float duration);
}
