using UnityEngine;

/// <summary>
/// Jitters an object around the position stored by onShake, then jitters it sideways for a shorter
/// falling phase.
/// </summary>
public class Shaker : MonoBehaviour {
	public enum State
	{
		IDLE,
		SHAKING,
		FALLING
	};

	private const float intensity = 1f;

	private float FALLING_TIME_FACTOR = 0.4f;

	public State state;

	private float currentTime;
	private float shakingTime;

	private Vector3 originalPos;

	void Start () {
		state = State.IDLE;
	}

	void Update () {
		switch ( state ) {
		case State.IDLE:
			idleBehavior ();
			break;
		case State.SHAKING:
			shakingBehavior();
			break;
		case State.FALLING:
			fallingBehavior();
			break;
		}
	}
	
	private void idleBehavior () {
		
	}
	
	private void shakingBehavior () {
		currentTime += Time.deltaTime;
		if ( currentTime > shakingTime ) {
			onFall ();
		}
		else {
			// Shake strength follows an EaseOutCubic curve over shakingTime. Offsets are measured
			// from originalPos and scaled by deltaTime, so they do not accumulate.
			float scale = Equations.ChangeFloat ( currentTime, 0f, 1f, shakingTime, Ease.EaseOutCubic );
			shake ( intensity * scale );
		}
	}

	private void fallingBehavior () {
		currentTime += Time.deltaTime;
		if ( currentTime > shakingTime ) {
			onDone ();
		}
		else {
			// This jitter adds onto the current position, so x drifts as a random walk instead of
			// returning to originalPos.
			shakeX ( intensity );
		}

	}

	/// <summary>
	/// Sets the position the shake is centred on. Call it before onFall, or shakingTime is still
	/// zero and the fall ends on the next frame.
	/// </summary>
	public void onShake ( float shakingTime ) {
		state = State.SHAKING;
		this.shakingTime = shakingTime;
		currentTime = 0f;

		originalPos = transform.position;
	}

	public void onFall () {
		state = State.FALLING;

		// The falling phase lasts 40% of the shake, so a 2 s shake gives 0.8 s of falling. Each
		// extra onFall call shortens it again.
		shakingTime = shakingTime * FALLING_TIME_FACTOR;
		currentTime = 0f;
	}

	public void onDone () {
		state = State.IDLE;
	}

	////////////////////////////////////////////////
	//
	//	private functions
	//
	//////////////////////////////////////////////// 
	private void shake ( float intensity ) {
		float delta_x = Random.Range ( -intensity, intensity ) * Time.deltaTime;
		float delta_y = Random.Range ( -intensity, intensity ) * Time.deltaTime;
		
		transform.position = originalPos + new Vector3 ( delta_x, delta_y, 0f );
	}

	private void shakeX ( float intensity ) {
		float delta_x = Random.Range ( -intensity, intensity ) * Time.deltaTime;
		
		transform.position = transform.position + new Vector3 ( delta_x, 0f, 0f );
		
	}
}
