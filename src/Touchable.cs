using UnityEngine;

/// <summary>
/// A press (mouse click or new touch) on this collider starts the pre-action phase; subclasses
/// shape it with initializeDoingPreActionState and doingPreActionBehavior, and onPreActionDone
/// performs the actions. By default the actions run on the frame after the press.
/// </summary>
public abstract class Touchable : ActionTrigger
{
	public const float RAY_CAST_DISTANCE = 100.0f;

	public enum State
	{
		WAITING_TOUCH,
		DOING_PRE_ACTION
	}
	public State state;

	void Update()
	{
		switch(state)
		{
			case State.WAITING_TOUCH:
				waitingTouchBehavior();
				break;
			case State.DOING_PRE_ACTION:
				doingPreActionBehavior();
				break;
		}
	}

	private void waitingTouchBehavior()
	{
		// One press starts one pre-action, even when a click and a touch arrive together.
		if(Input.GetMouseButtonDown(0) && isTouching(Input.mousePosition)){
			setDoingPreActionState();
			return;
		}
		for(int i = 0; i < Input.touchCount; i++){
			Touch touch = Input.GetTouch(i);
			if(touch.phase == TouchPhase.Began && isTouching(touch.position)){
				setDoingPreActionState();
				return;
			}
		}
	}

	public void setDoingPreActionState()
	{
		state = State.DOING_PRE_ACTION;
		initializeDoingPreActionState();
	}

	public void setWaitingTouchState()
	{
		state = State.WAITING_TOUCH;
	}

	public virtual void initializeDoingPreActionState()
	{

	}

	public virtual void doingPreActionBehavior()
	{
		onPreActionDone();
		setWaitingTouchState();
	}

	public void onPreActionDone()
	{
		performActions();
	}

	private bool isTouching(Vector3 pos)
	{
		Ray ray = Camera.main.ScreenPointToRay(pos);
		RaycastHit hit = new RaycastHit();
		return collider.Raycast(ray, out hit, RAY_CAST_DISTANCE);
	}
}
