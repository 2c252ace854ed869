using UnityEngine;

/// <summary>
/// Runs beginActions when a touch lands on this collider and finishActions when no ongoing touch
/// remains on it. Both references must be set.
/// </summary>
public class InputTouch : MonoBehaviour {
	
	public enum State{WAITING, TOUCHING};
	
	public const State WAITING = State.WAITING;
	public const State TOUCHING = State.TOUCHING;
	
	public const float RAY_CAST_DISTANCE = 100f;
	
	public State state = WAITING;
	
    public ActionTrigger beginActions;
    public ActionTrigger finishActions;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {		
		switch (state)
		{
			case WAITING :
				waitingTouchBehavior();
				break;
			case TOUCHING :
				touchingBehavior();
				break;				
		}
	}
	
	public void waitingTouchBehavior ()
	{	
		if (isTouchingMe())
		{
			onBegin();
		}		
	}
	
	public void touchingBehavior () {
		if (!isTouchingMe())
		{
			onFinish();
		} 
	}	
	
			
	public void onBegin ()
	{		
		state = TOUCHING;
		beginActions.performActions();
		Debug.Log ("onBegin");
	}
	
	
	public void onFinish ()
	{
		state = WAITING;
		finishActions.performActions();		
		Debug.Log ("onFinish");
	}
	
	/// <summary>
	/// Counts ongoing touches on the collider and touches ending on it this frame. While any
	/// finger stays on it, the touch goes on, even as another lifts.
	/// </summary>
	public bool isTouchingMe ()
	{	
		int sum = 0;
		int rest = 0;
		
        for (int i = 0; i < iPhoneInput.touchCount; i++)
        {
            iPhoneTouch touch = iPhoneInput.GetTouch(i);
            
            if (rayCastFromScreenPosition(touch.position)) {
				if (touch.phase == iPhoneTouchPhase.Began
					|| touch.phase == iPhoneTouchPhase.Moved
					|| touch.phase == iPhoneTouchPhase.Stationary) {
					sum++;
				} else if (touch.phase == iPhoneTouchPhase.Canceled
					|| touch.phase == iPhoneTouchPhase.Ended) {
					rest++;
				}
			}
        }
		
		return sum > 0;	
	}
	
	/// <summary>
	/// Tests only this collider, up to 100 units from the camera.
	/// </summary>
	private bool rayCastFromScreenPosition (Vector3 pos)
    {        
        Ray ray = Camera.main.ScreenPointToRay(pos);
        RaycastHit hit = new RaycastHit();        
        return collider.Raycast(ray, out hit, RAY_CAST_DISTANCE);		
    }
}
