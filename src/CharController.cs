/*
 * Drives the character each frame on a planet. It reads keys and device tilt, builds the
 * rigidbody's velocity with gravity set per state and a capped fall speed, and runs a two-step
 * jump state. It also resizes the capsule by height, then flips and animates the model under
 * animationRoot. It does nothing until its CartesianElement has a planet, and at Start it needs a
 * CapsuleCollider, a CartesianElement and an Animation under animationRoot.
 */
using UnityEngine;

public class CharController : MonoBehaviour 
{
	const float charMaxVelocity = 20f;
	const float charDragVelocity = 10f;
	const float charAcceleration = 2000f;
	public const float jumpForce = 5f;
    public const float springForce = 15f;
	const float maxDownSpeed = -12;
	
	const float accelerometerFactor = 4;
	const float ACCEL_MIN = 0.1f; 
	const float ACCEL_MAX = 0.1f; 
	
	const string RUN_ANIMATION_NAME = "run";
	const string JUMP_ANIMATION_NAME = "jump";
	const string SING_ANIMATION_NAME = "sing";
	
	public CapsuleCollider collider;

    /// <summary>
    /// RUNNING is grounded, TAKING_OFF is the first jump and TAKING_OFF_2 the second, after which
    /// canJump refuses further jumps.
    /// </summary>
    public enum States { RUNNING, TAKING_OFF, TAKING_OFF_2 };
	public States lastState;
    public States state;
			
	Vector3 charVelocity = Vector3.zero;
	public Vector3 gravity;
	public Vector3 originalGravity;
	public Vector3 halfGravity;
    public float xVelFactor;
	
	public float colliderRadius = 1;
	public float colliderHeight = 1;
	public bool isJumpPressed;
	
	public float nextJumpTime = 0.3f;
	
	public float landTime;
    public float flyTime;
	public float maxFlyTime = 0.3f;
	
	public float radiusCapsule = 0.2f;
	
	public bool isConstSpeed = true;
	public float xVel;
	
	public GUIText chivato;

	public float height
	{
		get 
		{
			return cartesianElement.cartesianPlanet.getHeight(transform.position);
		}
	}
	
	public float heightFactor
	{
		get 
		{
			return height/cartesianElement.cartesianPlanet.skyRadius;
		}
	}
	
	public Vector3 gravityVelocity
	{
		get 
		{
			return gravity * Time.deltaTime;
		}
	}

    public GameObject animationRoot;
	Animation animation;
	float animationRootXScale = 1;
	string currentAnimationName = SING_ANIMATION_NAME;

    private CartesianElement cartesianElement;

    void Start()
    {
		collider = GetComponent<CapsuleCollider>();
		// Keeps the inspector gravity so that Update can switch each frame between no gravity,
		// half gravity and full gravity.
		originalGravity = gravity;
		halfGravity = gravity * 0.5f;
        cartesianElement = GetComponent<CartesianElement>();

        animation = animationRoot.GetComponentInChildren<Animation>();
		animationRootXScale = animationRoot.transform.localScale.x;
		playAnimation(SING_ANIMATION_NAME);
    }	

    void Update()
    {
        if (cartesianElement.cartesianPlanet == null)
        {
            return;
        } 

		if(state == States.TAKING_OFF || state == States.TAKING_OFF_2)
		{
			gravity = halfGravity;
		}
		else
		{
			gravity = Vector3.zero;
		}
		
		// landTime grows while vertical speed is near zero, which includes the top of a jump; once
		// it passes nextJumpTime, the state falls back to RUNNING.
		if(Mathf.Abs(rigidbody.velocity.y)<0.01f)
		{
			landTime+=Time.deltaTime;			
		}		
		
		if(landTime>nextJumpTime)
		{
			lastState = state;
     		state = States.RUNNING;
		}

        if (state == States.TAKING_OFF || state == States.TAKING_OFF_2)
        {
            flyTime += Time.deltaTime;
        }

		// flyTime is reset only by jump, so once it passes maxFlyTime, full gravity applies in
		// every state until the next jump.
		if(flyTime>maxFlyTime)
		{
			gravity = originalGravity;
		}

        if (Input.GetKeyDown(KeyCode.Space))
        {
            jump();
        }

        // Maps tilt to a signed factor: from ACCEL_MAX up it becomes ±1, below ACCEL_MIN it becomes
        // 0.
        xVelFactor = -Input.acceleration.y;
        float sign = Mathf.Sign(xVelFactor);
        xVelFactor = Mathf.Abs(xVelFactor);
        if (xVelFactor >= ACCEL_MAX)
		{
			xVelFactor = 1;
		}
		else if (xVelFactor < ACCEL_MIN)
		{
			xVelFactor = 0;
		}
		else
		{
			xVelFactor = (xVelFactor-ACCEL_MIN) / (ACCEL_MAX - ACCEL_MIN);
		}

		xVelFactor *= sign;
        // The A and D keys override any tilt.
        if (Input.GetKey(KeyCode.A))
        {
            xVelFactor = -1;
        }
        else if (Input.GetKey(KeyCode.D))
        {
            xVelFactor = 1;
        }
		
		chivato.text = xVelFactor.ToString("0.00");
        
		scaleColliderByHeight();

		// Vertical speed carries over from the rigidbody, except on a frame with a jump press,
		// when it is set to jumpForce.
		Vector3 jumpVelocity = Vector3.zero;
		jumpVelocity.y += rigidbody.velocity.y;
		if(isJumpPressed)
		{
			jumpVelocity.y = jumpForce;
		}

		charVelocity.x = xVelFactor * charMaxVelocity;
        
		Vector3 newVelocity = charVelocity + jumpVelocity + gravityVelocity;
        // Horizontal speed is divided by height; for example, full tilt gives 20, which becomes 5
        // at height 4.
        newVelocity.x /= height;
		newVelocity.y = Mathf.Max(newVelocity.y,maxDownSpeed);
        rigidbody.velocity = newVelocity;
        transform.localRotation = Quaternion.identity;
        cartesianElement.constraintToPlanet();
		isJumpPressed = false;
		// Mirrors the model by the sign of its x scale; a zero factor keeps the last facing.
		if(xVelFactor>0)
		{
			Vector3 lsl = animationRoot.transform.localScale;
			lsl.x=animationRootXScale;
			animationRoot.transform.localScale = lsl;
		}
		else if(xVelFactor<0)
		{
			Vector3 lsl = animationRoot.transform.localScale;
			lsl.x=-animationRootXScale;
			animationRoot.transform.localScale = lsl;
		}
		if(state == States.RUNNING)
		{
			if(xVelFactor !=0)
			{
				playAnimation(RUN_ANIMATION_NAME);
			}
			else
			{
				playAnimation(SING_ANIMATION_NAME);
			}
		}
		else
		{
			playAnimation(JUMP_ANIMATION_NAME);
		}
    }

    private bool canJump()
    {
        if (state == States.TAKING_OFF_2)
        {
            return false;
        }
        return true;
    }

    public void jump()
    {
        if (!canJump())
        {
            return;
        }
		isJumpPressed = true;
		landTime = 0;
        flyTime = 0;
        // When lastState is TAKING_OFF_2, the press still sets the impulse but the state stays
        // RUNNING.
        if(state == States.RUNNING && lastState != States.TAKING_OFF_2)
        {
			lastState = state;
			state = States.TAKING_OFF;
		}
        else if (state == States.TAKING_OFF)
        {
			lastState = state;
			state = States.TAKING_OFF_2;
		}
    }
	
	void scaleColliderByHeight ()
	{
		// The terms cancel to a radius of 1/height whatever nonzero colliderRadius is set; for
		// example, height 2 gives 0.5. Direction 1 aligns the capsule with the local Y axis.
		float circumference = 2*Mathf.PI*this.height;
        float diameter = 2f*Mathf.PI/colliderRadius;
		float scFactor = circumference / diameter;
		float radius = colliderRadius / scFactor;
		
		collider.direction = 1;
		collider.height = colliderHeight;
		collider.radius = radius;
	}
	
	float computeRadiusByHeight () 
	{
		if(height == 0)
		{
			return 0;
		}
        return colliderRadius / height;
    }
	
	/// <summary>
	/// Plays only when the name changes, so calling this every frame does not restart the running
	/// clip.
	/// </summary>
	void playAnimation (string animationName)
	{
		if(currentAnimationName!=animationName)
		{
			currentAnimationName = animationName;
			animation.Play(animationName);
		}
	}
}
