/*
 * Minimal element whose update keeps it inside its planet's strip through constraintToPlanet and
 * stores its position, drawn in the editor as a small 16-segment circle.
 */
using UnityEngine;

public class CartesianElementSimple : CartesianElement
{
    private Vector3 lastPos;
    public Color simpleColor = Color.yellow;
    
	void Awake () 
	{}
    
    void Start () 
    {   
        lastPos = transform.position;
    }
    
    public override void update () {      
        constraintToPlanet();
        lastPos = transform.position;
    }
    
	void OnDrawGizmos ()
	{
		Gizmos.color = elemColor; 
		GizmoDrawer.drawCircle(transform, 0.2f, 16);
	}
}
