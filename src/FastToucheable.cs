/*
 * Abstract trigger that runs its actions when a mouse press or a touch that began this frame hits
 * this object's collider.
 */
using UnityEngine;

public abstract class FastToucheable : ActionTrigger
{
    public const float RAY_CAST_DISTANCE = 100f;	

    void Update ()
    {
        // Mouse emulation
        if (Input.GetMouseButtonDown(0))
        {
            // Only presses that start this frame count, so holding the button or a finger fires
            // once.
            rayCastFromScreenPosition(Input.mousePosition);		
        }
		
        // Touch Support
        for (int i = 0; i < iPhoneInput.touchCount; i++)
        {
            iPhoneTouch touch = iPhoneInput.GetTouch(i);
            if (touch.phase == iPhoneTouchPhase.Began)
            {
                rayCastFromScreenPosition(touch.position);
            }
        }		
    }
	
    private void rayCastFromScreenPosition (Vector3 pos)
    {
        Ray ray = Camera.main.ScreenPointToRay(pos);
        RaycastHit hit = new RaycastHit();
        // Collider.Raycast tests this collider alone, so other colliders in front do not block the
        // hit. The ray reaches up to RAY_CAST_DISTANCE.
        if (collider.Raycast(ray, out hit, RAY_CAST_DISTANCE))
        {
            onTouch();
        }		
    }
	
    public void onTouch() {	 			
        performActions();
    }
}
