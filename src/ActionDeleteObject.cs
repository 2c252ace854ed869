using UnityEngine;

/// <summary>
/// Action delete object.
/// </summary>
public class ActionDeleteObject : Action
{
	public GameObject target;
	
	public override void perform()
	{
		// Destroys target at once, not at frame end, so later actions see it gone.
		DestroyImmediate(target);
	}
}
