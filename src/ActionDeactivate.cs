using UnityEngine;

/// <summary>
/// Action deactivate.
/// </summary>
public class ActionDeactivate : Action
{
	public GameObject target;
	
	public override void perform()
	{
		// Deactivates target together with all of its children.
		target.SetActiveRecursively(false);
	}
}
