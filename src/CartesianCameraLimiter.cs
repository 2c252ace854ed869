/*
 * Marks a lower or upper vertical bound for the camera on a cartesian planet, paired through other
 * with the opposite limiter. constraintPosition pins it X_MARGIN to the left of the planet and
 * clamps its y between the planet's bounds and its partner, keeping the two limiters at least two
 * camera heights apart. It runs on setPosition and on every gizmo draw. camLimit moves the bound
 * one camera height toward the partner, since sign flips for MAX.
 */
using UnityEngine;

public class CartesianCameraLimiter : CartesianElement {
	const float GIZMO_SIZE = 0.5f;
	public const float X_MARGIN = 2;
	public enum Type {MAX, MIN};
	public Type type;
	public CartesianCameraLimiter other;
	
	float sign{
		get{
			return (type == Type.MAX) ? -1 : 1;
		}
	}
	
	public float camViewLimit{
		get{
			return transform.position.y;
		}
	}
	
	public float camLimit{
		get{
			// Example: with cameraVerticalSize 5, a MAX limiter at y 20 gives camLimit 15, and a
			// MIN limiter at y 0 gives 5.
			return camViewLimit + cartesianPlanet.cameraVerticalSize * sign;
		}
	}
	
	public void setPosition(Vector3 p){
		transform.position = p;
		constraintPosition();
	}
	
	void OnDrawGizmos(){
		
		if(cartesianPlanet == null){
			return;
		}
		
		constraintPosition();
		
		Color _color = elemColor;
		
		// Turns red when the pair is closer than two camera heights.
		if(Mathf.Abs(transform.position.y - other.transform.position.y) < 2*cartesianPlanet.cameraVerticalSize){
			_color = Color.red;
		}
		
		Vector3 p = transform.position;
		Vector3 p2 = p + Vector3.right * (cartesianPlanet.planetSurface + cartesianPlanet.transform.position.x -  transform.position.x);
		
		Vector3 p3 = p + Vector3.up * cartesianPlanet.cameraVerticalSize * sign;
		Vector3 p4 = p3 + Vector3.right * (cartesianPlanet.planetSurface + cartesianPlanet.transform.position.x -  transform.position.x);
		
		Gizmos.color = _color;
		
		Gizmos.DrawCube(transform.position, new Vector3(GIZMO_SIZE, GIZMO_SIZE, 1));
		Gizmos.DrawLine(p,p2);
		
		Gizmos.color = _color * .6f;
		
		Gizmos.DrawLine(p3,p4);
		Gizmos.DrawLine(p,p3);
		Gizmos.DrawLine(p2,p4);
	}
	
	
	void constraintPosition(){
		Vector3 p = transform.position;
		
		p.x = cartesianPlanet.transform.position.x - X_MARGIN;
		
		if(type == Type.MAX){
			p.y = Mathf.Min(
				p.y, cartesianPlanet.center.y + cartesianPlanet.skyRadius + cartesianPlanet.cameraVerticalSize
				);
			
			p.y = Mathf.Max(
				p.y, other.transform.position.y + cartesianPlanet.cameraVerticalSize*2
				);
			
		}else{
			p.y = Mathf.Min(
				p.y, other.transform.position.y - cartesianPlanet.cameraVerticalSize*2
				);
			
			p.y = Mathf.Max(
				p.y, cartesianPlanet.center.y - cartesianPlanet.cameraVerticalSize
				);
			
		}
		p.z = 0;
		if(p.x != transform.position.x || p.y != transform.position.y || p.z != transform.position.z){
			transform.position = p;
		}
		
	}
}
