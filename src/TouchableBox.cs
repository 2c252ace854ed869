/*
 * Runs its actions when a click or a new touch falls inside bound, which is measured relative to
 * the main camera's position. It also writes the last press to a TextMesh. The containment test
 * uses the full 3D Bounds, while the gizmo draws only its x-y rectangle.
 */
using UnityEngine;

public class TouchableBox : ActionTrigger
{
	public Bounds bound;	
	public TextMesh chivato;
		
	// Use this for initialization
	void Start () {
		// chivato must be assigned, since Start and every checkPoint call write to it.
		chivato.text = "Waiting touch ...";
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Mouse emulation
        if (Input.GetMouseButtonDown(0))
        {
			checkPoint(Input.mousePosition);
        }
		
        // Touch Support
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (touch.phase == TouchPhase.Began)
            {
				checkPoint (touch.position);
            }
        }		
    }
	
	private void checkPoint (Vector3 p) {
		// Screen positions here have z 0, which ScreenToWorldPoint reads as distance 0 from the
		// camera. Subtracting the camera position makes the point camera-relative to match bound.
		Vector3 pClicked = Camera.main.ScreenToWorldPoint (p) - Camera.main.transform.position;
		if (bound.Contains (pClicked)) {
			onTouch();
		} 
		// The text updates on every press, hit or miss.
		chivato.text = "Last touch: " + p + " / " + pClicked;		
	}
    
	public void onTouch() {	 			
        performActions();
    }
	
	void OnDrawGizmos () {
		// The rectangle is drawn at bound.center in world space, without the camera offset that
		// checkPoint applies.
		Vector3 axis_x = new Vector3(bound.extents.x, 0f, 0f);
		Vector3 axis_y = new Vector3(0f, bound.extents.y, 0f);

		Vector3 a = bound.center + axis_x + axis_y;
		Vector3 b = bound.center - axis_x + axis_y;
		Vector3 c = bound.center + axis_x - axis_y;
		Vector3 d = bound.center - axis_x - axis_y;
		
		Gizmos.color = Color.red;
		Gizmos.DrawLine (a,b);		
		Gizmos.DrawLine (b,d);
		Gizmos.DrawLine (d,c);
		Gizmos.DrawLine (c,a);
	}
}
