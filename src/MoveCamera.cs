/*
 * An Action that pushes the main camera straight away from the polar planet for runningTime
 * seconds. perform disables LookAt so it cannot overwrite the position, records the
 * planet-to-camera offset and starts RUNNING. Each Update then moves the camera along that offset.
 */
using UnityEngine;

public class MoveCamera : Action {
	public enum State
	{
		IDLE,
		RUNNING
	};
	
	public State state;
	
	public float runningTime;
	public float velocity;

	private float currentTime;
	
	private Vector3 dir;

	// Update is called once per frame
	void Update () {
		switch ( state )
		{
		case State.IDLE:
			idleBehaviour();
			break;
		case State.RUNNING:
			runningBehaviour();
			break;
		}
	}

	public override void perform ( ) {
		currentTime = 0;

		state = State.RUNNING;
		Camera.mainCamera.GetComponent<LookAt>().enabled = false;

		dir = Camera.mainCamera.transform.position - 
			PlanetGameController.Instance.worldController.polarPlanet.transform.position;
	}

	private void setIdle () {
		state = State.IDLE;
	}
	
	//////////////////////////////
	//
	//	private functions
	//
	/////////////////////////////
	private void idleBehaviour () {
		
	}
	
	private void runningBehaviour () {
		currentTime += Time.deltaTime;
		if ( currentTime >= runningTime ) {
			state = State.IDLE;
		}

		// dir is not normalized, so speed grows with distance: a length of 10 and a velocity of
		// 0.5 give 5 units/s.
		Camera.mainCamera.transform.position += dir * velocity * Time.deltaTime;
	}
}
