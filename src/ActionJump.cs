/*
 * Makes the referenced character jump, but only while that character's input is active.
 */
using UnityEngine;

/// <summary>
/// Action jump.
/// </summary>
public class ActionJump : Action
{
	public CartesianElementChar charController;
	
	public override void perform()
	{
		if(charController.isInputActive){
			charController.onJump();
		}
	}
}
