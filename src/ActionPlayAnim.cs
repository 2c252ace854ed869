using UnityEngine;

/// <summary>
/// Action play animation.
/// </summary>
public class ActionPlayAnim : Action
{
	public GameObject target;
	public string animationName;
	
	public override void perform(){
		// animationName must be a clip on target's Animation component.
		target.animation.Play(animationName);
	}
}
