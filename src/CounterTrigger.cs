/*
 * Counts incCounter calls and, once maxValue is reached, activates target for SHOWING_TIME seconds
 * before hiding it again. initialize, which Start and onFinish call, zeroes the count and hides
 * the target.
 */
using UnityEngine;

public class CounterTrigger : MonoBehaviour 
{
	public const float SHOWING_TIME = 10.0f;
	
	public enum State
	{
		IDLE,
		SHOWING
	}
	
	public int maxValue = 10;
	public State state;
	
	int counter;
	
	public GameObject target;
	float currentTime;
	
	void Start () {
		initialize();
	}
	
	void Update () {
		switch(state)
		{
			case State.IDLE:
				idleBehavior();
				break;
			case State.SHOWING:
				showingBehavior();
				break;
		}
	}
	
	void idleBehavior()
	{
		
		
	}
	
	void showingBehavior()
	{
		// Counts down by frame time; the target hides on the first frame the timer goes below
		// zero.
		currentTime -= Time.deltaTime;
		if (currentTime < 0)
		{
			state = State.IDLE;
			target.SetActiveRecursively(false);
		}		
	}
	
	public void initialize()
	{
		counter = 0;
		
		target.SetActiveRecursively(false);
		state = State.IDLE;
	}
	
	public void onFinish()
	{
		initialize();
	}
	
	public void incCounter()
	{
		counter++;
		// With maxValue 10, the tenth call shows the target and zeroes the count, so the next ten
		// calls show it again and restart the timer.
		if (counter >= maxValue)
		{
			target.SetActiveRecursively(true);
			state = State.SHOWING;
			currentTime = SHOWING_TIME;
			
			counter = 0;
		}		
	}
}
