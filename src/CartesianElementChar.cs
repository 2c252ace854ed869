/*
 * Moves the platformer character across the flat cartesian planet with a state machine driven from
 * fixedUpdate. update gathers keyboard and accelerometer input into flags. fixedUpdate then clears
 * the one-step velocities, lets the current state's behaviour pick a transition through the
 * perform methods, sums the velocities into the rigidbody and flushes the flags. Ground is found
 * by a short downward raycast that also snaps the character on top and attaches it. Jumps and
 * landings are passed on to the polar counterpart for sound and effects.
 */
using UnityEngine;

public class CartesianElementChar  : CartesianElement {
	
	public enum State {
		IDLE, RUNNING, TAKE_OFF, JUMPING, FALLING, LANDING, SINGING
	};
	
	const float COLLIDER_HEIGHT = 1;
	public const float COLLIDER_RADIUS = 0.2f;
	
	const string RUN_ANIMATION_NAME = "run";
	const string JUMP_ANIMATION_NAME = "jump";
	const string SING_ANIMATION_NAME = "sing";
	const string FALL_ANIMATION_NAME = "fall";
	const string LAND_ANIMATION_NAME = "land";
	
	const KeyCode JUMP_KEY = KeyCode.Space;
	const KeyCode RIGHT_KEY = KeyCode.D;
	const KeyCode LEFT_KEY = KeyCode.A;
	const float maxDownSpeed = -9;
	const float charMaxVelocity = 20;
	const float rayCastLength = .5f;
	const float RAYCAST_OFFSET = .2f;
	const int MAX_JUMPS = 1;
	const float CHAR_DESACCELERATION_TRESHOLD = 0.1f;
	const float CHAR_DESACCELERATION = 18;
	const float gravityForce = -20;
	const float jumpSpace = 1.2f;
	/// <summary>
	/// performJump tells a spring launch from a normal jump by comparing desiredJumpHeight with
	/// this value and with jumpSpace, which works only while the two values differ.
	/// </summary>
	const float springSpace = CartesianSpring.springForce;
	const float jumpOverHead = .2f;
	
	public State state = State.FALLING;
	public State lastState = State.FALLING;
	
	Vector3 charVelocity = Vector3.zero;
	Vector3 jumpVelocity = Vector3.zero;
	Vector3 gravity = Vector3.zero;
	Vector3 fallVelocity = Vector3.zero;
	
	public PolarElementChar polarElementChar;
	
	public Vector3 platformVelocity;
	
	const float MIN_RUNNING_TIME = 0.3f; //sec
	
	public float charPositionOnPlatform;
	
	/// <summary>
	/// Counts jumps since the last ground contact; checkCharCanJump allows a take-off while it is
	/// at most MAX_JUMPS.
	/// </summary>
	int jumpCounter;
	
	bool isJumpPressed = false;
	bool isRunPressed = false;
	float runValue = 0;
	
	public bool isUnityRemoteRunning = false;
	
	public bool isOnPlatform;
	
	public float ACCEL_MIN = .025f;
	public float ACCEL_MAX = .1f;
	
	public bool isInputActive = true;
	
	CartesianElement raycastElement;
	CartesianPlatform raycastPlatform;
	Vector3 collisionPoint;
	
	float force;
	/// <summary>
	/// Height where the last ground jump started; maxYOnJump is that height plus the jump height,
	/// the apex that a mid-air jump measures against.
	/// </summary>
	float yOnJump;
	float maxYOnJump;
	float desiredJumpHeight = 0;
	
	public GameObject animationRoot;
	Animation animation;
	
	float animationRootXScale = 1;
	
	float runningTime;
	public float landThreshold = 1;
	public float takeOffTime = 0.05f;
	public float landTime = 0.2f;
	public float fallThreshold = 1;

	string currentAnimationName = SING_ANIMATION_NAME;

	Vector3 oldRigidBodyVelocity;
	
	public GameObject runFeedback;
	TrailRenderer runFeedbackTrailRenderer;
	public TrailController trailController;
	
	public AnimationController animationController;
	
	void setState(State s){
		lastState = state;
		state = s;
	}
	
	public Vector3 gravityVelocity{
		get{
			return gravity * Time.fixedDeltaTime;
		}
	}
	
	public bool isGrounding{
		get{
			return checkGround();
		}
	}
	
	bool isFallingVelocity{
		get{
			return rigidbody.velocity.y < 0;
		}
	}
	
	public bool canJump{
		get{
			return checkCharCanJump();
		}
	}
	
	public Vector3 upperGizmoColliderCenter{
		get{
			return transform.position + transform.up * MIN_RUNNING_TIME;
		}
	}
	
	public Vector3 lowerGizmoColliderCenter{
		get{
			return transform.position - transform.up * MIN_RUNNING_TIME;
		}
	}
	
	
	//.................................... States/Actions
	public bool isIdle{
		get{
			return state == State.IDLE;
		}
	}
	
	public bool isRunning{
		get{
			return state == State.RUNNING;
		}
	}
	
	public bool isJumping{
		get{
			return state == State.JUMPING;
		}
	}
	
	public bool isFalling{
		get{
			return state == State.FALLING;
		}
	}
	
	public bool isLanding{
		get{
			return state == State.LANDING;
		}
	}
	
	public bool isSinging{
		get{
			return state == State.SINGING;
		}
	}
	
	//====================================================================================
	void Awake () {
		runFeedbackTrailRenderer = runFeedback.GetComponent<TrailRenderer>();
	}
	
	void Start () {
		animation = animationRoot.GetComponentInChildren<Animation>();
		animationRootXScale = animationRoot.transform.localScale.x;
		
		performFall();
	}
	
	
	void checkState(){
		// SINGING has no case, so nothing here moves a character out of that state.
		switch(state){
			case State.IDLE:
				idleBehavior();
				break;
			case State.RUNNING:
				runningBehavior();
				break;
			case State.TAKE_OFF:
				takeOffBehavior();
				break;
			case State.JUMPING:
				jumpingBehavior();
				break;
			case State.FALLING:
				fallingBehavior();
				break;
			case State.LANDING:
				landingBehavior();
				break;
		}
	}
	
	void idleBehavior(){
		// A jump wins over everything else; isGrounding runs a raycast that can move the
		// character, so it is read only when no jump is taken.
		if(isJumpPressed && canJump){
			performTakeOff();
		}else if(!isGrounding){
			performFall();
		}else if(isRunPressed){
			performRun();
		}else if(isOnPlatform){
			
			moveOverPlatform(raycastPlatform);
		}
	}
	
	void runningBehavior(){
		if(isJumpPressed && canJump){
			performTakeOff();
		}else if(!isGrounding){
			performFall();
		}else{
			// Idle waits MIN_RUNNING_TIME after performRun: a run started at 10.0 s and released
			// at 10.1 s holds until past 10.3 s.
			if(!isRunPressed && runningTime + MIN_RUNNING_TIME < Time.timeSinceLevelLoad){
				performIdle();
			}
			
			if(isOnPlatform){
			
				moveOverPlatform(raycastPlatform);
			}
		}
	}
	
	float currentTime;
	
	void takeOffBehavior(){
		
		currentTime += Time.deltaTime;
		// currentTime was zeroed in performTakeOff, so the impulse comes takeOffTime (0.05 s by
		// default) after the press while the take-off clip plays.
		if(currentTime >= takeOffTime){
			performJump();
		}
	}
	
	void jumpingBehavior(){
		
		if(isJumpPressed && canJump){
			performTakeOff();
		}else if(isFallingVelocity){
			performFall();
		}

		// fixedUpdate zeroes fallVelocity each step; copying the rigidbody's y back carries the
		// rising arc into the next step, with gravity added on top.
		fallVelocity.y = rigidbody.velocity.y;
	}
	
	void fallingBehavior(){
		if(isJumpPressed && canJump){
			performTakeOff();
		}else if(isGrounding){
			
			// Downward speed beyond landThreshold plays the landing state, and slower contact goes
			// straight to idle: with the default 1, a y speed of -3 lands and -0.5 grounds.
			if(rigidbody.velocity.y < - landThreshold){
				performLanding();
			}else{
				performGround();
			}
			
		}else{
			fallVelocity.y = rigidbody.velocity.y;
		}
		
		// The fall clip starts once the drop passes fallThreshold; isFallAnim is cleared only in
		// performTakeOff.
		if(!isFallAnim && fallVelocity.y < - fallThreshold){
			isFallAnim = true;
			animationController.play(FALL_ANIMATION_NAME);
		}
	}
	
	
	void landingBehavior(){
		if(isJumpPressed && canJump){
			performTakeOff();
		}else if(!isGrounding){
			performFall();
		}else if(isOnPlatform){
			
			moveOverPlatform(raycastPlatform);
		}
		
		// currentTime counts from the landing, reset in performLanding.
		currentTime += Time.deltaTime;
		
		if(currentTime >= landTime){
			performIdle();
		}
	}
	
	void singingBehavior(){
		
	}
	
	// ACTIONS -----------------------------------------------------------------
	
	public void onJump(){
		// Only raises a flag; the next fixedUpdate's state behaviour acts on it, and flushInputs
		// clears it.
		isJumpPressed = true;
		
		desiredJumpHeight = jumpSpace;
		
	}
	
	public void onRun(float r){
		// Zero input leaves the flags untouched, so a non-zero value read earlier in the same step
		// survives until the flush; the trail is updated either way.
		if(r != 0){
			isRunPressed = true;
			runValue = r;
		}
		
		configureTrailBySpeed(r);
		
	}
	
	public void onSpring(float springForce){
		// Starting at -1 lets the spring's own performJump bring the counter to 0, so the launch
		// uses up no air jump.
		jumpCounter = -1;
		
		isJumpPressed = true;
		
		desiredJumpHeight = springForce;
		
	}

	public override void onPause(){
		oldRigidBodyVelocity = rigidbody.velocity;
		rigidbody.velocity = Vector3.zero;
		
	}
	
	public override void onResume(){
		rigidbody.velocity = oldRigidBodyVelocity;
	}
	
	// TAKE ACTIONS ======================================================================

	void performIdle(){		
		setState(State.IDLE);
		playAnimation(SING_ANIMATION_NAME);
		checkIfIsOnPlatform();
	}
	
	void performRun(){
		setState(State.RUNNING);
		playAnimation(RUN_ANIMATION_NAME);
		runningTime = Time.timeSinceLevelLoad;
	}
	
	State lastStateOnTakeOff;
	
	void performTakeOff(){
		// setState overwrites lastState, so the state before the current one is kept here for
		// performJump to restore.
		lastStateOnTakeOff = lastState;
		setState(State.TAKE_OFF);
		playAnimation(JUMP_ANIMATION_NAME);
		
		currentTime = 0;
		isFallAnim = false;
	}
	
	void performJump(){
		
		// Takes back the states from before the take-off, which the branches below tell apart.
		state = lastState;
		lastState = lastStateOnTakeOff;
		gravity.y = gravityForce;
		
		// Pressed while still rising, only a spring launch acts, zeroing vertical speed before the
		// push; a normal press returns with the state restored and no jump counted.
		if(state == State.JUMPING){
			
			if(desiredJumpHeight == springSpace){
				Vector3 vel = rigidbody.velocity;
				vel.y = 0;
				rigidbody.velocity = vel;
				
				fallVelocity.y = 0;
				// gravity was set to gravityForce just above, so subtracting half a step of it
				// adds 0.2 at a 0.02 s step.
				jumpVelocity.y = getJumpForceByHeight(desiredJumpHeight) - gravityVelocity.y*.5f;
			}else{
				return;
			}
			
		}else if(state != State.FALLING){
			// From the ground states, the apex target is the start height plus desiredJumpHeight.
			yOnJump = transform.position.y;
			maxYOnJump = yOnJump + desiredJumpHeight;
			jumpVelocity.y = getJumpForceByHeight(desiredJumpHeight) - gravityVelocity.y*.5f;
		}else{
			// When falling after a jump (lastState JUMPING), a normal press aims just past the old
			// apex: maxYOnJump 5 at y 4.5 gives min(max(0.5 + 0.2, 0), 1.2 + 0.2) = 0.7. A fall
			// that did not follow a jump reuses the last yOnJump.
			if(lastState != State.JUMPING){
				maxYOnJump = yOnJump + desiredJumpHeight;
				
			}else{
				
				if(desiredJumpHeight == jumpSpace){
					//update desiredJumpHeight
					desiredJumpHeight = Mathf.Min(Mathf.Max(maxYOnJump - transform.position.y + jumpOverHead, 0), desiredJumpHeight + jumpOverHead);
				}
				
			}
			
			fallVelocity.y = 0;
			jumpVelocity.y = getJumpForceByHeight(desiredJumpHeight) - gravityVelocity.y*.5f;
		}
		
		setState(State.JUMPING);
		jumpCounter++;
		deAttach();
				
		// From the ground the counter goes from 0 to 1 and onJump plays. An air jump makes it 2,
		// above MAX_JUMPS, so onDoubleJump plays, and canJump then refuses until grounding resets
		// the counter.
		if(jumpCounter > MAX_JUMPS){
			polarElementChar.onDoubleJump();
		}else{
			polarElementChar.onJump();
		}
	}
	
	void performFall(){
		setState(State.FALLING);
		gravity.y = gravityForce;
		
		deAttach();
	}
	
	void performGround(){
		setState(State.IDLE);
		gravity = Vector3.zero;
		jumpCounter = 0;
		playAnimation(SING_ANIMATION_NAME);
		PlanetGameController.Instance.onGround();
		
		checkIfIsOnPlatform();
		
		polarElementChar.onFall(collisionPoint);
	}
	
	void performLanding(){
		setState(State.LANDING);
		playAnimation(LAND_ANIMATION_NAME);
		currentTime = 0;
		gravity = Vector3.zero;
		jumpCounter = 0;
		PlanetGameController.Instance.onGround();
		PlanetGameController.Instance.audioFXController.play("Land");
		
		checkIfIsOnPlatform();
		
		polarElementChar.onFall(collisionPoint);
	}
	
	//CONTROLLERS -------------------------------
	void fetchInputs(){
		if(Input.GetKeyDown(JUMP_KEY)){
			onJump();
		}
		
		// The two sources add, so the sum can reach 2 in size; the clamp in fixedUpdate bounds the
		// resulting speed.
		onRun(getRunInputByAccelerometer() + getRunInputByKeyboard());
		
	}
	
	void flushInputs(){
		isJumpPressed = false;
		isRunPressed = false;
		runValue = 0;
	}
	
	float getRunInputByAccelerometer(){
		
		if(!isInputActive){
			return 0;
		}
		
		float accel = Input.acceleration.y;
		
		float rotVelSelector = Mathf.Sign(accel);
		accel = Mathf.Abs(accel);
		
		if(accel > ACCEL_MAX){
			accel = 1;
		}else if(accel < ACCEL_MIN){
			accel = 0;
		}else{
			// Maps the dead zone to a run strength: with the defaults, a tilt of 0.0625 gives
			// (0.0625 - 0.025) / 0.075 = 0.5, and the sign is then flipped to -0.5.
			accel = (accel - ACCEL_MIN)/(ACCEL_MAX - ACCEL_MIN);
		}
		
		accel *= rotVelSelector;
		accel *= -1;
		
		return accel;
	}
	
	float getRunInputByKeyboard(){
		
		if(!isInputActive){
			return 0;
		}
		
		if(Input.GetKey(LEFT_KEY)){
			return -1;
		}
		
		if(Input.GetKey(RIGHT_KEY)){
			return 1;
		}
	
		return 0;
	}
	
	// CHAR OPERATIONS ----------------------------
	
	bool checkGround(){
		
		// Casts down 0.4 units (0.5 × 0.8) from just above the feet, only against the Colliders
		// layer. Only CartesianElementCollider, CartesianPlatform or a moving platform (through its
		// seam mirrors too) count as ground, and each snaps the character on top.
		LayerMask layer = 1 << LayerMask.NameToLayer("Colliders");
		
		// Starts half COLLIDER_HEIGHT below the centre, raised by RAYCAST_OFFSET, so the ray
		// covers 0.3 to 0.7 below the centre.
		Vector3 raycastOrigin = transform.position - transform.up*COLLIDER_HEIGHT*.5f + transform.up*RAYCAST_OFFSET;
		
		Ray ray = new Ray(raycastOrigin, -transform.up);
		
		RaycastHit hit;
		
		isOnPlatform = false;
		
		if(Physics.Raycast(ray, out hit, rayCastLength*0.8f, layer.value)){
			collisionPoint = hit.point;
			CartesianElement e = hit.collider.gameObject.GetComponent<CartesianElement>();
			if(e is CartesianMovingPlatformMirror) e = ((CartesianMovingPlatformMirror)e).cmp;
			
			if(e){
				
				raycastElement = e;
				
				if(e is CartesianElementCollider || e is CartesianPlatform || e is CartesianMovingPlatform){
					
					
					moveOverCollider(hit.collider as BoxCollider, e);
					isOnPlatform = e is CartesianPlatform;
					return true;
				}else{
					return false;
				}
				
			}else{
				return false;
			}
			
		}else{
			return false;
		}
		
	}
	
	bool isFallAnim = false;
	
	/// <summary>
	/// Reads isOnPlatform and raycastElement from the latest checkGround, so it must follow a
	/// ground check in the same step.
	/// </summary>
	void checkIfIsOnPlatform(){
		if(isOnPlatform){
			raycastPlatform = raycastElement.GetComponent<CartesianPlatform>();
			
			saveCharacterPositionOnPlatform(raycastPlatform);
			
		}
	}
	
	void moveOverCollider(BoxCollider box, CartesianElement e){
		Vector3 p = this.transform.position;
		// Rests the character's bottom on the box top: a box at y 2 with centre 0 and size 1 puts
		// the character at 2 + 0 + 0.5 + 0.5 = 3. A non-box collider leaves box null, and this
		// line throws.
		p.y = box.transform.position.y + box.center.y + box.size.y*.5f + COLLIDER_HEIGHT*.5f;
		
		this.transform.position = p;
		attach(e);
		
	}
	
	void moveOverPlatform(CartesianPlatform platform){
		
		
		if(raycastPlatform == null){
			return;
		}
		
		float width = platform.cartesianPlatformWidth;
		float left = platform.platformLeftPosition.x; 
		
		Vector3 pOnPlatform = this.transform.position;
		pOnPlatform.x = left + width * charPositionOnPlatform;
		
		Vector3 pOffset = pOnPlatform - this.transform.position;
		
		this.transform.position += this.velocity;
	}
	
	bool checkCharCanJump(){
		return jumpCounter <= MAX_JUMPS;
	}
	
	//ANIMATE CHAR ---------------------------------
	void playAnimation(string animationName){
		
		animationController.play(animationName);
		
	}
	
	void orientateBillboard(){
		
		if(runValue > 0){
			Vector3 scale = animationRoot.transform.localScale;
			scale.x = animationRootXScale;
			animationRoot.transform.localScale = scale;
		}else if(runValue < 0){
			Vector3 scale = animationRoot.transform.localScale;
			scale.x = -animationRootXScale;
			animationRoot.transform.localScale = scale;
		}
	}
	
	float getJumpForceByHeight(float h){
		// With jumpSpace 1.2 this gives sqrt(2 × 1.2 × 20) = sqrt(48) ≈ 6.93.
		return Mathf.Sqrt(- 2*h*gravityForce);
		//v = sqrt( -2 * h *  gravityForce )
	}
	
	//USER EXPERIENCES ----------
	
	void saveCharacterPositionOnPlatform(CartesianPlatform platform){
		float width = platform.cartesianPlatformWidth;
		float left = platform.platformLeftPosition.x;
		float charX = this.transform.position.x;
		
		// Fraction of the way across the platform: left 10, width 4 and x 11 give 0.25.
		charPositionOnPlatform = (charX - left) / width;
	}
	
	void configureTrailBySpeed(float speed){
		
		bool trailOn = (speed < -.8f || .8f < speed);
		trailController.updateState(trailOn);
		
	}
	
	public void gotoStartPoint(CartesianElementStartPoint startPoint){
		
		if(startPoint == null){
			return;
		}
		
		this.transform.position = startPoint.transform.position;
	}
	
	public override void reset(){
		
		gotoStartPoint(cartesianPlanet.getStartPoint());
		flushInputs();
		rigidbody.velocity = Vector3.zero;
		trailController.reset();
		
	}
	
	public override void update () {
		fetchInputs();
	}
	
	public override void fixedUpdate(){
		
		// Jump and fall velocities last one step: zeroing them here means performJump's impulse
		// and the copied fall speed count only in the step that set them.
		jumpVelocity = Vector3.zero;
		fallVelocity = Vector3.zero;
		
		platformVelocity = Vector3.zero;
		
		checkState();
		
		//desacceleration
		charVelocity.x = Mathf.Lerp(charVelocity.x, 0.0f, CHAR_DESACCELERATION * Time.fixedDeltaTime);

		if(Mathf.Abs(charVelocity.x) < CHAR_DESACCELERATION_TRESHOLD){
			charVelocity.x = 0;
		}
		
		//acceleration
		charVelocity.x = Mathf.Max(Mathf.Min(charVelocity.x + runValue*charMaxVelocity, charMaxVelocity), gravityForce);
		
		platformVelocity = velocity;
		
		Vector3 totalVelocity = charVelocity + jumpVelocity + fallVelocity + gravityVelocity;
		
		// Horizontal speed is divided by height, so the same input covers less x when height is
		// larger.
		totalVelocity.x /= height;
		
		totalVelocity.y = Mathf.Max(totalVelocity.y, maxDownSpeed);
		
		if(!rigidbody.isKinematic){
			rigidbody.velocity = totalVelocity;
		}
		
		transform.localRotation = Quaternion.identity;
		
		constraintToPlanet();
		scaleCapsuleByHeight(COLLIDER_RADIUS);
		orientateBillboard();
		
		flushInputs();
	}
	
	//============================================== Gizmos:
	
	void OnDrawGizmos(){
		Vector3 center = transform.position;
		Vector3 up = upperGizmoColliderCenter;
		Vector3 down = lowerGizmoColliderCenter;
		
		Gizmos.color = elemColor;
		
		GizmoDrawer.drawCircle(up, COLLIDER_RADIUS, 32);
		
		Gizmos.DrawLine(transform.position, transform.position - transform.up*COLLIDER_HEIGHT*.5f);
		
	}
	
	
	
}
