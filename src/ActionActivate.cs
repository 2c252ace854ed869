using UnityEngine;

/// <summary>
/// Action activate.
/// </summary>
public class ActionActivate : Action
{
	public GameObject target;
	
	public override void perform()
	{
		// Activates target along with all of its children.
		target.SetActiveRecursively(true);
	}
}
