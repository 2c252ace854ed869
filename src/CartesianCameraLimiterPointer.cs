/*
 * A marker whose position is handed to the planet's constrainer, which moves the min or max camera
 * limiter there. Its gizmo snaps it X_MARGIN to the left of the planet at z 0 and draws a yellow
 * cube one further margin to the left.
 */
using UnityEngine;

public class CartesianCameraLimiterPointer : CartesianElement {
	
	
	public void setMinLimiterPosition(){
		cartesianPlanet.cartesianConstrainer.setMinLimiterPosition(transform.position);
	}
	
	public void setMaxLimiterPosition(){
		cartesianPlanet.cartesianConstrainer.setMaxLimiterPosition(transform.position);
	}
	
	
	
	
	void OnDrawGizmos(){
		Vector3 p = transform.position;
		
		p.x = cartesianPlanet.transform.position.x - CartesianCameraLimiter.X_MARGIN;
		p.z = 0;
		
		if(transform.position.x != p.x || transform.position.y != p.y || transform.position.z != p.z){
			transform.position = p;
		}
		
		Vector3 p2 = transform.position - Vector3.right * CartesianCameraLimiter.X_MARGIN;
		
		Gizmos.color = Color.yellow;
		Gizmos.DrawCube( p2, Vector3.one * .5f);
		Gizmos.DrawLine(p,p2);
	}
}
