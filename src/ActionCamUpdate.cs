/*
 * When performed, tells the game controller's cartesian follower it is on the ground and logs its
 * height.
 */
using System;


using UnityEngine;
public class ActionCamUpdate : Action {
	

	public ActionCamUpdate ()
	{
	}
	
	public override void perform(){
		
		PlanetGameController.Instance.cartesianFollower.onGround();
		Debug.Log ("ActionCamUpdate: " + PlanetGameController.Instance.cartesianFollower.transform.position.y);
	}
}
