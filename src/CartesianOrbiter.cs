/*
 * Moves an element along x each update at speed divided by height, in the sign chosen by
 * direction, then calls constraintToPlanet. The first reset stores the start position and parents
 * attach under this object. Each later reset restores that stored position. In the editor, a gizmo
 * draws a circle, an arrow and three dots pointing the way of travel.
 */
using UnityEngine;

public class CartesianOrbiter : CartesianElement
{
    public enum Direction { LEFT, RIGHT }
    private const float GIZMO_RADIUS = 1.0f;
    private const float SIGN_SIZE = 0.1f;
    private const float DOT_OFFSET = 0.2f;

    public Direction direction;
    public float speed = 1;


    private Vector3 originalPosition;
    private bool isInitialized;

    public CartesianElement attach;

    public float sign
    {
        // RIGHT gives +1 and LEFT gives -1.
        get { return (direction == Direction.RIGHT ? 1f : -1f); }
    }
    
    public override void update()
    {
        Vector3 position = transform.position;
        // Example: speed 1, height 2, RIGHT, deltaTime 0.02 moves x by +0.01. A larger height
        // gives a slower move.
        position.x += speed / height * sign * Time.deltaTime;
        transform.position = position;

        constraintToPlanet();
    }

    public override void reset()
    {
        // The first call only records the position. Later calls move back to it.
        if(!isInitialized)
        {
            originalPosition = transform.position;
            isInitialized = true;

            if(attach)
            {
                // As a child, attach follows this object's movement from here on.
                attach.transform.parent = transform;
                attach.transform.position = transform.position;
            }
        }
        else
        {
            transform.position = originalPosition;
        }
    }

    //Draws a circle with a arrow to indicate the axis
    void OnDrawGizmos()
    {
        float sign = this.sign;
        Vector3 start = transform.position;
        Vector3 end = new Vector3(GIZMO_RADIUS * sign, 0, 0);
        // end is an offset from start, while arrow1 is the absolute tip of the arrow.
        Vector3 arrow1 = end + start;
        Vector3 arrow2 = new Vector3(-SIGN_SIZE * sign, SIGN_SIZE / 2f, 0);
        Vector3 arrow3 = new Vector3(-SIGN_SIZE * sign, -SIGN_SIZE / 2f, 0);
        Gizmos.color = elemColor;

        GizmoDrawer.drawCircle(start, SIGN_SIZE, 16);

        //Actual line
        Gizmos.DrawLine(start, arrow1);

        //Arrow
        Gizmos.DrawLine(arrow1, arrow1 + arrow2);
        Gizmos.DrawLine(arrow1, arrow1 + arrow3);

        // arrow3 is reused as the dot spacing, giving dots 0.2, 0.4 and 0.6 past the tip.
        arrow3 = new Vector3(DOT_OFFSET * sign, 0, 0);

        GizmoDrawer.drawCircle(start + end + arrow3, 0.04f, 16);
        GizmoDrawer.drawCircle(start + end + arrow3 * 2f, 0.04f, 16);
        GizmoDrawer.drawCircle(start + end + arrow3 * 3f, 0.04f, 16);

        if(attach)
            Gizmos.DrawLine(start, attach.transform.position);

    }
}
