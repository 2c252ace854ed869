/*
 * Drag-to-scroll variant of the hover button. While the tracked finger moves across this collider,
 * the level controller's transform shifts horizontally and every level button is reset to idle.
 * Touching down stops the controller's own movement, and lifting the finger calls setSwipe and
 * then performs the actions. Unlike its sibling, it always hit-tests with Camera.main and plays
 * its audio each time it returns to idle.
 */
using UnityEngine;

public class GUIButtonHoverReleaseSwipe : ActionTrigger 
{
	public const float RAY_CAST_DISTANCE=100.0f;
	public enum State
	{
		IDLE,
		HOVER,
		RELEASE
	}

	public State state;
	private int currentFingerId;

	public LevelController levelController;
	public GUIButtonHoverRelease[] buttons;

	// Use this for initialization
	void Start () 
	{
		state = State.IDLE;

	}
	
	// Update is called once per frame
	void Update () 
	{
		switch(state)
		{
			case State.IDLE:
				idleBehavior();
				break;
			case State.HOVER:
				hoverBehavior();
				break;
			case State.RELEASE:
				releaseBehavior();
				break;
		}
	}

	protected virtual void idleBehavior()
	{
		// The list is rebuilt on every idle frame, so level buttons added or removed under the
		// controller are included before a drag starts.
		buttons=levelController.GetComponentsInChildren<GUIButtonHoverRelease>();
		for(int i = 0; i < iPhoneInput.touchCount;i++)
		{
			iPhoneTouch touch = iPhoneInput.GetTouch(i);
			
			if(touch.phase == iPhoneTouchPhase.Began && isTouching(touch.position))
			{
				onHover(touch.fingerId);
			}	
		}
	}
	
	protected virtual void hoverBehavior()
	{
		for(int i = 0; i < iPhoneInput.touchCount;i++)
		{
			iPhoneTouch touch = iPhoneInput.GetTouch(i);
			
			if(touch.fingerId==currentFingerId)
			{
				switch(touch.phase)
				{
					case iPhoneTouchPhase.Canceled:
					onDone();
						break;
					case iPhoneTouchPhase.Ended:
						onRelease();
						break;
					case iPhoneTouchPhase.Moved:
					if(!isTouching(touch.position))
					{
						onDone();
					}
					else
					{
						// Any move that stays on the collider is treated as a drag, however small.
						swipe(touch.deltaPosition.x);
					}
						break;
				}
				
			}	
		}
	}

	void swipe (float deltaXPos){
	   
		// Resetting the buttons to idle means the finger that drags no longer releases the level
		// button it first touched.
		foreach (GUIButtonHoverRelease button in buttons){
			button.onDone();
		}
	    Vector3 pos = levelController.transform.position ;
	    // The pixel delta is scaled to 30 world units per screen width; e.g. a 96-pixel move on a
	    // 960-pixel-wide screen shifts by 3.
	    pos.x += deltaXPos/Screen.width*30f;
		levelController.transform.position = pos ;
			
	}
	
	
	protected virtual void releaseBehavior()
	{
		onDone();
	}
	
	public virtual void onHover(int fingerId)
	{


		levelController.isMovementActive = false;
		state = State.HOVER;
		currentFingerId=fingerId;

	}
	
	public virtual void onRelease()
	{
		
		
		levelController.setSwipe();
		state = State.RELEASE;
		
		performActions();
		
	}
	
	public virtual void onDone()
	{
		state = State.IDLE;
		// Plays on cancel, on slide-off and in the frame after each release.
		audio.Play();
		
	}

	private bool isTouching(Vector3 pos)
	{
		Ray ray = Camera.main.ScreenPointToRay(pos);
		
		RaycastHit hit = new RaycastHit();
		return collider.Raycast(ray,out hit,RAY_CAST_DISTANCE);
	}

}
