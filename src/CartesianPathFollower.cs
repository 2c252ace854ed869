/*
 * Moves an element along its waypoint list in eased segments, driven from fixedUpdate by a
 * four-state machine. IDLE does nothing, STARTING waits timeOffset seconds, MOVING eases from
 * startPos toward the next waypoint over totalTime, and SHAKING counts down before moving on.
 * setNewWaypoint snaps to the reached waypoint, advances the index according to movementType, and
 * computes the segment direction and duration. For SMASHER, each odd-index target first triggers a
 * shake pause and uses easeSmasher. Awake records the initial position, state and ease, which
 * reset restores through initialize. getVelocity reports the displacement of the last step.
 */
using UnityEngine;
using System.Collections.Generic;


public class CartesianPathFollower : CartesianElement
{
    public enum MovementType { CIRCULAR, PING_PONG, SMASHER };
    public enum State { IDLE, STARTING, MOVING, SHAKING };

    public MovementType movementType = MovementType.PING_PONG;
    /// <summary>
    /// This inspector value is stored as initialState and restored on each reset.
    /// </summary>
    public State state = State.MOVING;
    public List<GameObject> waypoints = new List<GameObject>();
    public float timeOffset = 0.0f;
    
    public float speed = 0;
    public float smasherMultiplier = 0;
    public bool isDebug;

    /// <summary>
    /// Index of the waypoint currently being moved toward.
    /// </summary>
    int currentWaypoint = 0;
    /// <summary>
    /// Step direction through the list for ping-pong and smasher, +1 or -1.
    /// </summary>
    int sign = 1;
    Vector3 initialPos;
    State initialState;

    /// <summary>
    /// Segment start; the position is startPos plus the eased fraction times dir.
    /// </summary>
    Vector3 startPos;
    /// <summary>
    /// Time into the segment in MOVING, time waited in STARTING, and remaining pause time in
    /// SHAKING.
    /// </summary>
    public float currentTime;
    public Ease ease;
    public Ease easeSmasher;
    Ease originalEase;
    float totalTime;
    /// <summary>
    /// Unnormalized vector from the segment start to the target waypoint.
    /// </summary>
    Vector3 dir;
    /// <summary>
    /// Not used.
    /// </summary>
    float movFactor = 1.0f;

    private const float shakeTime = 0.9f;
    /// <summary>
    /// Suppresses the shake effect on the first strike after each reset.
    /// </summary>
    private bool firstSmash = true;

    public Vector3 direction
    {
        get
        {
            return getDirection();
        }
    }

    Vector3 oldRigidBodyVelocity;
    float deltaMov;
    /// <summary>
    /// Position change of the last MOVING step, returned by getVelocity; it is not divided by time.
    /// </summary>
    Vector3 deltaVel;

    private void Awake()
    {


        // Either check returns before the initial values and shaker are recorded.
        if (waypoints.Count == 0)
        {
            Debug.LogError(gameObject.name + ": Waypoint list is empty");
            return;
        }

        if (rigidbody == null)
        {
            Debug.LogError(gameObject.name + ": rigidbody is null");
            return;
        }

        initialPos = transform.position;
        initialState = state;

        startPos = transform.position;
        currentTime = 0;
        originalEase = ease;

        shaker = GetComponent<Shaker>();
    }

    public override void link()
    {
        attachChildren();
    }

    public override void reset()
    {
        // The switch reads state after initialize, which a smasher's first segment may already
        // have set to SHAKING. IDLE stays idle, and STARTING and MOVING are kept because onStart
        // returns early for them. SHAKING becomes STARTING, so timeOffset is waited first.
        firstSmash = true;
        initialize();

        switch (state)
        {
            case State.IDLE:
                onStop();
                break;
            case State.STARTING:
                onStart();
                break;
            case State.MOVING:
                onStart();
                break;
            case State.SHAKING:
                onStart();
                break;
        }
    }

    public override void fixedUpdate()
    {
        switch (state)
        {
            case State.IDLE:
                idleBehavior();
                break;
            case State.STARTING:
                startingBehavior();
                break;
            case State.MOVING:
                movingBehavior();
                break;
            case State.SHAKING:
                shakingBehavior();
                break;
        }
    }

    private void idleBehavior()
    {

    }

    private void startingBehavior()
    {
        // e.g. timeOffset 0.5 with 0.02 s steps switches to MOVING after about 25 steps.
        currentTime += Time.fixedDeltaTime;
        if (currentTime >= timeOffset)
        {
            state = State.MOVING;
            currentTime = 0;
        }
    }

    private void movingBehavior()
    {
        // A finished segment spends one fixed step only snapping to the waypoint and setting up
        // the next segment, without moving along it.
        if (currentTime >= totalTime)
        {
            setNewWaypoint();
        }
        else
        {
            currentTime += Time.fixedDeltaTime;

            // Clamped so the last step evaluates the ease exactly at the segment's end time.
            if (currentTime > totalTime)
            {
                currentTime = totalTime;
            }

            deltaMov = Equations.ChangeFloat(currentTime, 0.0f, 1.0f, totalTime, ease);

            // deltaVel first holds the position before the move, then the difference after it.
            deltaVel = transform.position;
            transform.position = startPos + (deltaMov) * dir;
            deltaVel = transform.position - deltaVel;
        }
    }

    private void shakingBehavior()
    {
        // When the countdown drops below zero, MOVING resumes with currentTime slightly negative.
        currentTime -= Time.fixedDeltaTime;
        if (currentTime < 0.0f)
        {
            state = State.MOVING;
        }
    }

    public void onStart()
    {
        // Calling this again while starting or moving does not restart the offset wait.
        if (state == State.STARTING || state == State.MOVING)
        {
            return;
        }

        // From IDLE or SHAKING, this restarts the timeOffset wait and keeps the current segment
        // setup.
        state = State.STARTING;
        currentTime = 0.0f;
    }

    public void onStop()
    {
        state = State.IDLE;
    }

    public override void onPause()
    {
        return;
    }

    public override void onResume()
    {
        return;
    }

    /// <summary>
    /// Position, index, state and ease go back to their Awake values. setNewWaypoint then snaps to
    /// waypoint 0, advances the index, and recomputes dir and totalTime for the first segment.
    /// </summary>
    private void initialize()
    {
        currentWaypoint = 0;
        transform.position = initialPos;
        state = initialState;
        ease = originalEase;

        calculateTotalTime();
        currentTime = 0;

        setNewWaypoint();
    }

    /// <summary>
    /// Duration is distance over speed, multiplied by height when dir is mostly horizontal and by
    /// 2π when mostly vertical; e.g. distance 3, speed 6 and a vertical dir give about 3.14 s.
    /// </summary>
    private void calculateTotalTime()
    {
        float d = Vector3.Distance(transform.position, waypoints[currentWaypoint].transform.position);
        if (Mathf.Abs(dir.x) >= Mathf.Abs(dir.y))
        {
            totalTime = d * height / speed;
        }
        else
        {
            totalTime = d * 2 * Mathf.PI / speed;
        }
    }

    public Shaker shaker;

    private bool hasShaker
    {
        get { return shaker != null; }
    }

    private void setNewWaypoint()
    {
        // Snapping removes any drift left by the eased steps before the next segment starts.
        transform.position = waypoints[currentWaypoint].transform.position;
        currentTime = 0;
        startPos = transform.position;
        nextWaypointIdx();

        dir = (waypoints[currentWaypoint].transform.position - transform.position);
        calculateTotalTime();

        if (movementType == MovementType.SMASHER)
        {

            // Even targets are the slow return, with the duration scaled by smasherMultiplier and
            // the normal ease. Odd targets are the strike, preceded by a shakeTime pause; with two
            // waypoints the strike runs toward index 1 and the return toward 0.
            if (currentWaypoint % 2 == 0)
            {
                totalTime *= smasherMultiplier;
                ease = originalEase;
            }
            else
            {
                ease = easeSmasher;
                currentTime = shakeTime;
                state = State.SHAKING;

                // On the first strike after a reset the shake effect is skipped, but the pause
                // still happens.
                if (hasShaker && !firstSmash)
                {
                    shaker.onShake(shakeTime);
                }

                firstSmash = false;
            }
        }
    }


    /// <summary>
    /// Not used.
    /// </summary>
    private float calculateDistance()
    {
        Vector3 pos = transform.position;
        Vector3 nextW = waypoints[currentWaypoint].transform.position;
        return Vector3.Distance(pos, nextW);
    }

    private Vector3 getDirection()
    {
        // Unit vector toward the current target; Unity returns zero when already on it.
        return (waypoints[currentWaypoint].transform.position - transform.position).normalized;
    }

    public override Vector3 getVelocity()
    {
        return deltaVel;
    }

    private void nextWaypointIdx()
    {
        switch (movementType)
        {
            case MovementType.CIRCULAR:
                nextWaypointIdxCircular();
                break;
            case MovementType.PING_PONG:
                nextWaypointIdxPingPong();
                break;
            case MovementType.SMASHER:
                nextWaypointIdxSmasher();
                break;
        }
    }

    /// <summary>
    /// With three waypoints the indices go 0, 1, 2, 1, 0, 1 and so on.
    /// </summary>
    private void nextWaypointIdxPingPong()
    {
        // Ping-pong turns around at either end; a single waypoint keeps the index on it.
        if (currentWaypoint + sign < 0 || waypoints.Count <= currentWaypoint + sign)
        {
            sign = -sign;
        }

        currentWaypoint = Mathf.Clamp(currentWaypoint + sign, 0, waypoints.Count - 1);
    }

    private void nextWaypointIdxCircular()
    {
        // Wraps from the last waypoint back to the first; e.g. with three the indices go 0, 1, 2,
        // 0.
        currentWaypoint = (currentWaypoint + 1) % waypoints.Count;
    }

    private void nextWaypointIdxSmasher()
    {
        // Same walk as ping-pong; setNewWaypoint gives each index's parity its meaning.
        if (currentWaypoint + sign < 0 || waypoints.Count <= currentWaypoint + sign)
        {
            sign = -sign;
        }

        currentWaypoint = Mathf.Clamp(currentWaypoint + sign, 0, waypoints.Count - 1);
    }


    private void OnDrawGizmos()
    {
        if (waypoints.Count == 0) return;

        Gizmos.color = elemColor;

        Vector3 waypoint1;
        Vector3 waypoint2;

        waypoint1 = waypoints[0].transform.position;
        GizmoDrawer.drawCircle(waypoint1, 0.1f, 16);

        for (int i = 0; i < waypoints.Count - 1; i++)
        {
            waypoint2 = waypoints[i + 1].transform.position;
            Gizmos.DrawLine(waypoint1, waypoint2);
            // This writes alpha 0.5 into elemColor itself, so everything after the first line
            // draws translucent.
            elemColor.a = 0.5f;
            Gizmos.color = elemColor;
            Gizmos.DrawSphere(waypoint2, 0.1f);
            waypoint1 = waypoint2;
            
        }

        // The larger circle marks the element's current position.
        GizmoDrawer.drawCircle(transform.position, 0.2f, 16);
    }
}
