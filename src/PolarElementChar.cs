/*
 * The character's counterpart on the polar planet view: each update moves it to its world position
 * and turns it to face the camera as a billboard. CartesianElementChar calls onJump, onDoubleJump
 * and onFall, which play sounds through the game controller and spawn visual effects offset along
 * this transform's up and forward axes. The gizmo maps the cartesian character's upper and lower
 * gizmo points through cartesianToPolar and polarToWorld.
 */
using UnityEngine;

public class PolarElementChar : PolarElement {
	
	public float JUMP_VISUAL_FX_Y_OFFSET = -0.35f;
	public float DOUBLE_JUMP_VISUAL_FX_Y_OFFSET = -0.35f;
	public float FALL_VISUAL_FX_Y_OFFSET = -0.35f;
	public float DIE_VISUAL_FX_Y_OFFSET = -0.35f;
	
	public const float JUMP_VISUAL_FX_Z_OFFSET = -1f;
	public const float DOUBLE_JUMP_VISUAL_FX_Z_OFFSET = -1f;
	public const float FALL_VISUAL_FX_Z_OFFSET = -1f;
	public const float DIE_VISUAL_FX_Z_OFFSET = -1f;
	
	public override void update(){
		
		moveToWorldPosition();
		orientateAsBillboard();
		
	}
	
	public void onJump(){
		
		PlanetGameController.Instance.audioFXController.play("Jump");
		PlanetGameController.Instance.audioFXController.play("Voice");
		
		Vector3 position = this.transform.position + this.transform.up*JUMP_VISUAL_FX_Y_OFFSET + this.transform.forward*JUMP_VISUAL_FX_Z_OFFSET;
		PlanetGameController.Instance.visualFXController.playJump(position, this.transform.rotation);
	}
	
	public void onDoubleJump(){
		
		PlanetGameController.Instance.audioFXController.play("DoubleJump");
		
		Vector3 position = this.transform.position + this.transform.up*DOUBLE_JUMP_VISUAL_FX_Y_OFFSET + this.transform.forward*DOUBLE_JUMP_VISUAL_FX_Z_OFFSET;
		PlanetGameController.Instance.visualFXController.playDoubleJump(position, this.transform.rotation);
	}
	
	public void onFall(Vector3 collisionPoint){
		
		// The cartesian hit point is converted to polar coordinates and then to world space, so
		// the fall effect appears where the feet touched rather than at this object's centre.
		Vector3 collisionPointPolar = polarPlanet.polarToWorld(cartesianElement.cartesianPlanet.cartesianToPolar(collisionPoint));
		Vector3 position = collisionPointPolar + this.transform.up*FALL_VISUAL_FX_Y_OFFSET + this.transform.forward*FALL_VISUAL_FX_Z_OFFSET;
		PlanetGameController.Instance.visualFXController.playFall(position, this.transform.rotation);
	}
	
	public void onDie(){
		Vector3 position = this.transform.position + this.transform.up*DIE_VISUAL_FX_Y_OFFSET + this.transform.forward*DIE_VISUAL_FX_Z_OFFSET;
		// Plays the double-jump effect at the die offsets, with no sound.
		PlanetGameController.Instance.visualFXController.playDoubleJump(position, this.transform.rotation);
	}
	
	void OnDrawGizmos(){
		if(polarPlanet == null){
			return;
		}

		Gizmos.color = cartesianElement.elemColor;
		
		// If the cartesian element is not a CartesianElementChar, charElement is null and the
		// lines below throw.
		CartesianElementChar charElement = cartesianElement as CartesianElementChar;
		
		Vector3 center = transform.position;
		Vector3 upPosition = polarPlanet.polarToWorld(cartesianElement.cartesianPlanet.cartesianToPolar(charElement.upperGizmoColliderCenter));
		Vector3 downPosition = polarPlanet.polarToWorld(cartesianElement.cartesianPlanet.cartesianToPolar(charElement.lowerGizmoColliderCenter)) - transform.up*0.2f;
		
		GizmoDrawer.drawCircle(upPosition, CartesianElementChar.COLLIDER_RADIUS, 32);
		
		Gizmos.DrawLine(upPosition, downPosition);
	}
}
