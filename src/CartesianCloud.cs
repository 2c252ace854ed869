/*
 * A platform-attachable element that produces a CreatorPolarCloud for its polar counterpart and
 * draws a flat gizmo box whose width is colliderWidth divided by height.
 */
using UnityEngine;

public class CartesianCloud : CartesianPlatformAttacheable {
	
	const float GIZMO_RADIUS = 0.2f;
	const float GIZMO_HEIGHT = 0.02f;
	
	public float standardwidth = 4;
	public int colliderWidth = 1;
	
	protected override PolarCreator getPolarCreator(){
		return new CreatorPolarCloud(this);
	}
	
	void OnDrawGizmos(){
		if(cartesianPlanet == null){
			return;
		}
		
		Gizmos.color = elemColor;
		
		Gizmos.DrawCube(transform.position, new Vector3(colliderWidth/height, GIZMO_HEIGHT, 1));
	}
}
