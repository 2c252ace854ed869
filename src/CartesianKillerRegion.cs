/*
 * Box-shaped killer zone. Awake sets the box collider's height from height, and each update
 * rescales its width through scaleBoxByHeight. In edit mode the gizmo repeats both steps before
 * drawing a translucent cube.
 */
using UnityEngine;

public class CartesianKillerRegion : CartesianKiller
{
    public float width = 1.0f;
    public float height = 1.0f;

    BoxCollider box;

	private void Awake ()
	{
        linkCollider();
    }

    public override void update()
    {
        resizeCollider();
    }

    private void linkCollider()
    {
        // The attached collider must be a BoxCollider; size is a struct, so it is copied, changed
        // and written back.
        box = collider as BoxCollider;
        Vector3 size = box.size;
        size.y = height;
        box.size = size;
    }

    private void resizeCollider()
    {
        scaleBoxByHeight(width);
    }

    private void OnDrawGizmos()
    {
        if (PlanetGameController.Instance == null || !isPlaying)
        {
            if (cartesianPlanet != null)
            {
                linkCollider();
                resizeCollider();

                Gizmos.color = new Color(0.0f, 0.0f, 0.0f, 0.3f);
                Gizmos.DrawCube(transform.position, box.size);
            }
        }
    }
}
