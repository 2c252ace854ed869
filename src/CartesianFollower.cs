/*
 * Follower that trails a cartesian element, which must be a CartesianElementChar, across a world
 * that wraps horizontally. Each update builds a target. Its x comes from followPoint, which shifts
 * the element's position by one planetSurface so the follower takes the short way around the wrap.
 * Its y comes from targetY, which is only retargeted when the element drops below it or rises past
 * the top border. The follower then lerps toward the target, with the vertical rate scaled by
 * factor, and clamps itself to the planet. constraintToLimits both clamps heights and sets factor,
 * so the order of calls decides the final factor.
 */
using UnityEngine;

public class CartesianFollower : CartesianElement
{
    /// <summary>
    /// Distance below the top of the orthographic view above which the element counts as over;
    /// drawCamera also uses it as the frame's width ratio.
    /// </summary>
    public const float VERTICAL_BORDER = 1.5f;
    /// <summary>
    /// Not used.
    /// </summary>
    public const float FOLLOW_SPEEDUP = 1.1f;

    public CartesianElement cartesianElement;
    public float smooth = 5.0f;

    /// <summary>
    /// Vertical target, changed only through onGround.
    /// </summary>
    float targetY;
    /// <summary>
    /// Multiplier on the vertical lerp rate: 0.2 while jumping or falling, 1 otherwise, and 3 on a
    /// retarget frame.
    /// </summary>
    float factor = 1.0f;
    bool isOver = false;

    CartesianElementChar cartesianElementChar;

    /// <summary>
    /// Over threshold: the follower's y plus the view half-height minus the border; e.g. y 0 and
    /// orthographic size 5 give 3.5.
    /// </summary>
    private float maxY
    {
        get
        {
            return transform.position.y + Camera.main.orthographicSize - VERTICAL_BORDER;
        }
    }

    private void Awake()
    {
        // constraintToLimits reads this cast, so the followed element has to be a
        // CartesianElementChar.
        cartesianElementChar = cartesianElement as CartesianElementChar;
    }

    public override void update()
    {
        factor = 1.0f;
        isOver = cartesianElement.transform.position.y > maxY;

        // Retargets when the element falls below the current target or goes over the top border;
        // while it rises inside the view the target height stays put.
        bool isRetargeting = cartesianElement.transform.position.y < targetY || isOver;
        if (isRetargeting)
        {
            this.onGround();
        }

        Vector3 target = followPoint(cartesianElement.transform.position);
        // Clamping resets factor, in onGround and here, so a retarget's 3 must come after it.
        target.y = constraintToLimits(targetY);
        if (isRetargeting) factor = 3.0f;

        // Lerp weight capped at 1 before factor applies; e.g. smooth 5 at 0.02 s gives 0.1
        // horizontally, and 0.3 vertically on a retarget frame.
        float t = Mathf.Min(smooth * Time.deltaTime, 1.0f);
        var pos = transform.position;
        pos.x = (1 - t) * pos.x + t * target.x;
        t *= factor;
        pos.y = (1 - t) * pos.y + t * target.y; 
 
        transform.position = pos;

        constraintToPlanet();
    }

    public void onGround()
    {
        targetY = constraintToLimits(cartesianElement.transform.position.y);
        
    }

    public float constraintToLimits(float y)
    {
        // While airborne only the floor applies, so the target can rise past
        // maxCartesianCameraHeight, and vertical tracking drops to a fifth.
        if (cartesianElementChar.isJumping || cartesianElementChar.isFalling)
        {
            factor = 0.2f;
            return Mathf.Max(y, cartesianPlanet.minCartesianCameraHeight);
        }
        else
        {
            factor = 1.0f;
            // On the ground the height is clamped to both limits; e.g. limits 0 and 10 turn -2
            // into 0 and 12 into 10.
            return Mathf.Min(Mathf.Max(y, cartesianPlanet.minCartesianCameraHeight), cartesianPlanet.maxCartesianCameraHeight);
        }
    }

    /// <summary>
    /// theta is the angular gap from the follower to p, normalized into [0, 2π); e.g. -0.5 becomes
    /// about 5.78. Under π, p counts as ahead, and a p lying to the left in x is moved right by
    /// planetSurface. Otherwise p counts as behind, and a p lying to the right is moved left.
    /// </summary>
    public Vector3 followPoint(Vector3 p)
    {
        Vector3 horizontalDist = p - transform.position;
        Vector3 pPolar = cartesianPlanet.cartesianToPolar(p);
        Vector2 currPolar = cartesianPlanet.cartesianToPolar(transform.position);
        float theta = pPolar.y - currPolar.y;

        if (theta < 0)
        {
            theta += 2.0f * Mathf.PI;
        }

        if (theta < Mathf.PI)
        {
            if (horizontalDist.x < 0)
            {
                return p + new Vector3(cartesianPlanet.planetSurface, 0.0f, 0.0f);
            }
            else
            {
                return p;
            }
        }
        else
        {
            if (horizontalDist.x > 0)
            {
                return p - new Vector3(cartesianPlanet.planetSurface, 0.0f, 0.0f);
            }
            else
            {
                return p;
            }
        }
    }


    private void OnDrawGizmos()
    {

        // Draws only during play, when the controller exists.
        if (PlanetGameController.Instance == null || !PlanetGameController.Instance.isPlaying)
        {
            return;
        }

        drawCamera();
    }

    public void drawCamera()
    {
        PolarPlanet polarPlanet = PlanetGameController.Instance.worldController.polarPlanet;
        CartesianPlanet cartesianPlanet = PlanetGameController.Instance.worldController.cartesianPlanet;

        // The frame is h tall above and below the centre and h times VERTICAL_BORDER wide on each
        // side. A vertical centre line and a horizontal line at the over threshold are drawn
        // across it.
        float h = Camera.main.orthographicSize;
        float v = VERTICAL_BORDER;
        Vector3 center = transform.position;

        Vector3 topLeft = center + Vector3.up * h - Vector3.right * h * v;
        Vector3 topRight = center + Vector3.up * h + Vector3.right * h * v;
        Vector3 bottomRight = center - Vector3.up * h + Vector3.right * h * v;
        Vector3 bottomLeft = center - Vector3.up * h - Vector3.right * h * v;

        Gizmos.color = Color.cyan;
        Gizmos.DrawLine(topLeft, topRight);
        Gizmos.DrawLine(topRight, bottomRight);
        Gizmos.DrawLine(bottomRight, bottomLeft);
        Gizmos.DrawLine(bottomLeft, topLeft);
        Gizmos.DrawLine((topLeft + topRight) * 0.5f, (bottomRight + bottomLeft) * 0.5f);

        Vector3 limitLeft = center + Vector3.up * (h - VERTICAL_BORDER) - Vector3.right * h * v;
        Vector3 limitRight = center + Vector3.up * (h - VERTICAL_BORDER) + Vector3.right * h * v;
        Gizmos.DrawLine(limitLeft, limitRight);
    }

    public override void reset()
    {
        // Snaps straight to the element with y clamped to both camera limits, skipping the lerp
        // and leaving factor and targetY as they were.
        Vector3 newPos = cartesianElement.transform.position;
        newPos.y = Mathf.Min(Mathf.Max(newPos.y, cartesianPlanet.minCartesianCameraHeight), cartesianPlanet.maxCartesianCameraHeight);
        transform.position = newPos;
    }
}
