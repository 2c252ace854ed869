/*
 * Capsule killer that chases the player character when it is close. Each update rescales the
 * capsule width and measures the distance to the character held by PlanetGameController. If that
 * distance is under minDist, it moves straight toward the character at velocity units per second.
 * With the default minDist of 0 it never moves. Its polar counterpart is built by
 * CreatorEnemyBlock.
 */
using UnityEngine;

public class CartesianEnemyFollower : CartesianKiller
{
    CapsuleCollider capsule;
    float dist;

    public float minDist = 0.0f;
    public float velocity = 0.0f;
    public float width = 1.0f;
    public float height = 1.0f;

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

        dist = Vector3.Distance(PlanetGameController.Instance.cartesianChar.transform.position, transform.position);
        // Strictly less than, so a character exactly at minDist is not chased.
        if (dist < minDist)
        {
            // The normalized direction is scaled by velocity and frame time; e.g. velocity 2 over
            // a 0.02 s frame moves 0.04 units.
            transform.position += (PlanetGameController.Instance.cartesianChar.transform.position - transform.position).normalized * velocity * Time.deltaTime;
        }
    }

    private void linkCollider()
    {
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
                // Gizmo spheres mark the capsule ends at plus and minus half the height from the
                // centre.
                var upper = transform.position + Vector3.up * height * 0.5f;
                var lower = transform.position - Vector3.up * height * 0.5f;
                Gizmos.DrawSphere(upper, getScaleByHeight(width));
                Gizmos.DrawSphere(lower, getScaleByHeight(width));
            }
        }
    }
}
