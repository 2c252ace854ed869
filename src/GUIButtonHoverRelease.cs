/*
 * Touch button state machine. A touch that begins on this collider starts a hover, and lifting
 * that same finger performs the trigger's actions. Cancelling the touch or sliding off the
 * collider returns to idle without acting. Only the finger that began the hover is followed,
 * matched by fingerId, and the RELEASE state lasts one frame before falling back to IDLE.
 */
using UnityEngine;

public class GUIButtonHoverRelease : ActionTrigger 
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

	public Camera camera;

	// Use this for initialization
	void Start () 
	{
		state = State.IDLE;

		// Objects on the GUI layer are hit-tested with the GUI camera, all others with the main
		// camera.
		if(gameObject.layer==LayerMask.NameToLayer("GUI"))
		{
			camera = PlanetGameController.Instance.GUICamera;
		}else
		{
			camera = Camera.mainCamera;
		}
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
		for(int i = 0; i < iPhoneInput.touchCount;i++)
		{
			iPhoneTouch touch = iPhoneInput.GetTouch(i);
			
			// Only touches that begin this frame count; if several begin on the collider, the last
			// one's finger is kept.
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
					// Sliding off cancels without performing, and sliding back on does not resume
					// the hover.
					if(!isTouching(touch.position))
					{
						onDone();
					}
						break;
				}
				
			}	
		}
	}
	
	protected virtual void releaseBehavior()
	{
		onDone();
	}
	
	public virtual void onHover(int fingerId)
	{
		state = State.HOVER;
		currentFingerId=fingerId;

	}
	
	public virtual void onRelease()
	{
		state = State.RELEASE;
		
		performActions();
		
	}

	public virtual void onDone()
	{
		state = State.IDLE;
		
	}

	private bool isTouching(Vector3 pos)
	{
		Ray ray = camera.ScreenPointToRay(pos);
		
		RaycastHit hit = new RaycastHit();
		// Tests only this object's own collider, up to RAY_CAST_DISTANCE along the ray.
		return collider.Raycast(ray,out hit,RAY_CAST_DISTANCE);
	}
	
}
