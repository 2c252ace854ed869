/*
 * Box-shaped killer whose BoxCollider is assigned in the inspector instead of being looked up.
 * Each update rescales the box width through scaleBoxByHeight. In edit mode the gizmo does the
 * same, then draws a translucent cube of the box size.
 */
using UnityEngine;

public class CartesianEnemySmasher : CartesianKiller 
{
    public BoxCollider box;
    public float width = 1.0f;
    public float height = 1.0f;

    protected override PolarCreator getPolarCreator()
    {
        return new CreatorEnemyBlock(this);
    }

    private void Awake()
    {

    }

    public override void update()
    {
        resizeCollider();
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
                resizeCollider();

                Gizmos.color = new Color(0.0f, 0.0f, 0.0f, 0.3f);

                Gizmos.DrawCube(transform.position, box.size);
            }
        }
    }
}
