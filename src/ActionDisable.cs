using UnityEngine;

/// <summary>
/// Action disable.
/// </summary>
public class ActionDisable : Action
{
	public GameObject target;
	
	public override void perform()
	{
		// Same effect as ActionDeactivate: target and its children go inactive.
		target.SetActiveRecursively(false);
	}
}
