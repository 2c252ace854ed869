/*
 * Capsule-shaped killer enemy in the cartesian world. Its polar counterpart is built by
 * CreatorEnemyBlock, which copies this block's color. Awake sets the capsule height once, and each
 * update rescales its width through scaleCapsuleByHeight. In edit mode the gizmo relinks and
 * resizes the capsule first, so it draws the current inspector values.
 */
using UnityEngine;

public class CartesianEnemyBlock : CartesianKiller
{

    public enum Colors { BLACK, WHITE }

    public Colors color = CartesianEnemyBlock.Colors.BLACK;
    public float width = 1.0f;
    public float height = 1.0f;

    CapsuleCollider capsule;

    protected override PolarCreator getPolarCreator()
    {
        return new CreatorEnemyBlock(this);
    }

    private void Awake()
    {
        linkCollider();
    }

    public override void update()
    {
        resizeCollider();
    }

    private void linkCollider()
    {
        // The attached collider must be a CapsuleCollider for the height assignment to work.
        capsule = collider as CapsuleCollider;
        capsule.height = height;
    }

    private void resizeCollider()
    {
        scaleCapsuleByHeight(width);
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
                // Sphere centres sit half the height from the centre, pulled in by 1.5 capsule
                // radii; e.g. height 4 and radius 0.5 give offsets of ±1.25.
                var upper = transform.position + Vector3.up * (height * 0.5f - capsule.radius * 1.5f);
                var lower = transform.position - Vector3.up * (height * 0.5f - capsule.radius * 1.5f);
                Gizmos.DrawSphere(upper, getScaleByHeight(width));
                Gizmos.DrawSphere(lower, getScaleByHeight(width));

                Gizmos.DrawCube(transform.position, new Vector3(capsule.radius * 2, height * 0.5f, 1.0f));
            }
        }
    }
}
