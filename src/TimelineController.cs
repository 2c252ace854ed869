using UnityEngine;

/// <summary>
/// play() starts the timeline from 0; each ActionTrigger in actionTriggers performs its actions
/// once, on the first frame whose timeline time reaches the time at the same index in times.
/// </summary>
public class TimelineController : MonoBehaviour
{
	public enum State
	{
		IDLE,
		PLAYING
	}
	public State state;

	public ActionTrigger[] actionTriggers;
	public float[] times;

	public float currentTime;
	private bool[] isFired;

	void Update()
	{
		if(state != State.PLAYING){
			return;
		}
		currentTime += Time.deltaTime;

		bool isDone = true;
		for(int i = 0; i < actionTriggers.Length; i++){
			if(isFired[i]){
				continue;
			}
			if(currentTime >= times[i]){
				isFired[i] = true;
				actionTriggers[i].performActions();
			}else{
				isDone = false;
			}
		}
		if(isDone){
			state = State.IDLE;
		}
	}

	/// <summary>
	/// Restarts from the beginning, so every trigger fires again.
	/// </summary>
	public void play()
	{
		currentTime = 0;
		isFired = new bool[actionTriggers.Length];
		state = State.PLAYING;
	}
}
