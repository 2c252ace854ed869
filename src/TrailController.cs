/*
 * Animates the trail time of every child TrailRenderer between MIN_TIME and MAX_TIME.
 * updateState(true) starts INCREASE from DOWN or DECREASE, and updateState(false) starts DECREASE
 * from UP or INCREASE. currentTime runs between 0 and TRAIL_TIME_DURATION and is kept across state
 * changes, so a reversal partway through continues from the current length. UP and DOWN hold their
 * value.
 */
using UnityEngine;

public class TrailController : MonoBehaviour {

	public const float MIN_TIME = 0.0f;
	public const float MAX_TIME = 0.175f;
	public const float TRAIL_TIME_DURATION = 0.5f;
	
	public enum State
	{
		UP,
		DOWN,
		INCREASE,
		DECREASE
	}
	
	float trailTime = 0.0f;
	float currentTime = 0.0f;
	
	public State state = State.DOWN;
	
	public TrailRenderer[] trails;
	
	// Use this for initialization
	void Awake () 
	{
		// Collected once at wake-up; trail renderers added later are not animated.
		trails = GetComponentsInChildren<TrailRenderer>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		switch (state)
		{
			case State.UP:
				upBehavior();
			break;
			case State.DOWN:
				downBehavior();
			break;
			case State.INCREASE:
				increaseBehavior();
			break;
			case State.DECREASE:
				decreaseBehavior();
			break;						
		}
	}
	
	void upBehavior()
	{
		
	}
	
	void downBehavior()
	{
		
	}
	
	void increaseBehavior()
	{
		currentTime += Time.deltaTime;
		
		// Clamped so a later DECREASE counts down from exactly the full duration.
		if (currentTime > TRAIL_TIME_DURATION)
		{
			currentTime = TRAIL_TIME_DURATION;
			state = State.UP;
			modifyTrails(MAX_TIME);
		}
		else
		{
			float percOffset = Equations.ChangeFloat(currentTime, 0, 1, TRAIL_TIME_DURATION, Ease.Linear);
			// With percOffset p, time = MIN_TIME + p*(MAX_TIME-MIN_TIME); e.g. p = 0.5 gives
			// 0.0875.
			float time = MIN_TIME*(1-percOffset) + MAX_TIME*(percOffset);
			modifyTrails(time);	
		}
	}
	
	void decreaseBehavior()
	{
		currentTime -= Time.deltaTime;
		
		// Clamped at 0 so a later INCREASE starts from the minimum.
		if (currentTime < 0)
		{
			currentTime = 0;
			state = State.DOWN;
			modifyTrails(MIN_TIME);
		}
		else
		{		
			float percOffset = Equations.ChangeFloat(currentTime, 0, 1, TRAIL_TIME_DURATION, Ease.Linear);
			float time = MIN_TIME*(1-percOffset) + MAX_TIME*(percOffset);
			modifyTrails(time);
		}
	}
	
	public void updateState(bool isActive)
	{
		//State.UP
		if (isActive == true)
		{
			// Other combinations are ignored, so repeated calls with the same flag do not restart
			// a ramp.
			switch(state)
			{
				case State.DOWN:
					onIncrease();
				break;
				case State.DECREASE:
					onIncrease();
				break;
			}
		}
		//state.DOWN
		else
		{
			switch(state)
			{
				case State.UP:
					onDecrease();
				break;
				case State.INCREASE:
					onDecrease();
				break;	
			}
		}
	}
	
	public void onIncrease()
	{	
		state = State.INCREASE;
	}
	
	public void onDecrease()
	{
		state = State.DECREASE;
	}
	
	public void reset()
	{
		// Snaps the trails to the minimum at once, with no ramp.
		modifyTrails(MIN_TIME);
		state = State.DOWN;
		currentTime = 0;
	}
	
	void modifyTrails(float time)
	{
		for (int i = 0; i < trails.Length; i++)
		{
			modifyTrail(trails[i], time);
		}
	}
	
	void modifyTrail(TrailRenderer trail, float time)
	{
		trail.time = time;
	}
}
