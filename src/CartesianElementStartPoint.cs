/*
 * Marker element with no runtime behaviour of its own, drawn in the editor as a circle with a
 * cross through its center.
 */
using UnityEngine;

public class CartesianElementStartPoint : CartesianElement {
	
    private const float GIZMO_RADIUS = 0.25f;
    
	void Awake () 
	{}
    
	void OnDrawGizmos ()
	{
        Vector3 pos = transform.position;
        // Each arm reaches 0.125 beyond the circle, so each line spans 2 × 0.375 = 0.75.
        Vector3 axis_x = new Vector3 (GIZMO_RADIUS + 0.125f, 0, 0);
        Vector3 axis_y = new Vector3 (0, GIZMO_RADIUS + 0.125f, 0);
        Gizmos.color = elemColor;
        GizmoDrawer.drawCircle(transform, GIZMO_RADIUS, 32);
		Gizmos.DrawLine (pos - axis_x, pos + axis_x);	
		Gizmos.DrawLine (pos + axis_y, pos - axis_y);	

	}
   
}
