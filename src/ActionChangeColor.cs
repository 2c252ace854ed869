using UnityEngine;

/// <summary>
/// Action changer color.
/// </summary>
public class ActionChangeColor : Action
{
	public GameObject target;
	public Color color;
	
	public override void perform()
	{
		// Renderer.material makes a per-renderer copy; the shared material stays unchanged.
		target.renderer.material.color = color;
	}
}
