/*
 * Rotates a background layer about z by the character's angle scaled by distance, so a smaller
 * distance turns it less. Each time the followed element crosses the left or right horizontal
 * limit, revolutionAngle moves down or up by 2π·(1 − dist).
 */
using UnityEngine;

public class PolarParallax: PolarElement {

	public float distance; // Between ]0, 1]; 
	private int revolutionCounter; 
	private float revolutionAngle;
	
	public override void reset(){
		revolutionAngle=0;
	}
	
	public override void update(){
		
		float dist = Mathf.Min (Mathf.Max (distance, 0), 1); // controls the input between ]0,1]; 
		float actualCharAngle =PlanetGameController.Instance.polarFollower.angle; // controls character angle 
		
		
		if(PlanetGameController.Instance.polarFollower.cartesianElement.horizontalConstraintViolation==CartesianElement.HorizontalConstraintViolation.LEFT_SIDE){
			revolutionAngle-=(2*Mathf.PI*(1-dist));
		} else if (PlanetGameController.Instance.polarFollower.cartesianElement.horizontalConstraintViolation==CartesianElement.HorizontalConstraintViolation.RIGHT_SIDE){
			revolutionAngle+=(2*Mathf.PI*(1-dist));
		}
	
	// E.g. dist 0.5, character angle π, no crossings: (0 − π·0.5) in degrees gives −90.
	float calAngle = (revolutionAngle-actualCharAngle*dist)*Mathf.Rad2Deg; 
	
	transform.rotation = Quaternion.identity; 
	transform.Rotate (0, 0, calAngle); 
		
	}
	
}
