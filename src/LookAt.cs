/*
 * Keeps the camera behind target, rolled so that screen-up points from the world origin through
 * target. It does this while a round is playing or the fruit has been collected, and reset snaps
 * it there on demand.
 */
using UnityEngine;

public class LookAt : MonoBehaviour {
	private const float camDistance = -10f;
	public GameObject target;
	public AutoFitCamera autoFitCamera;

	public void Update () {
		if ( ! PlanetGameController.Instance.isPlaying && 
		    PlanetGameController.Instance.state != PlanetGameController.State.FRUIT_RECOLLECTED )
			return;

		moveToTarget ( );
	}

	public void reset ( ) {
		moveToTarget ( );
	}

	private void moveToTarget ( ) {
		Vector3 localPos = new Vector3 ( 0, 0, camDistance );
		
		transform.position = Vector3.zero;
		
		float angle = Mathf.Atan2 ( target.transform.position.y, target.transform.position.x );
			
		// Target at (0,5) gives angle 90°, so the roll is 0.
		transform.localEulerAngles = new Vector3 ( 0f, 0f, 180f / Mathf.PI * angle - 90f );
		
		transform.position = target.transform.position + transform.TransformDirection ( localPos ); 
	}
}
