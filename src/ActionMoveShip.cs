/*
 * Creates an empty "MoveShip" object under the polar planet at the target's position and scale. It
 * then reparents the target's parent under it and zeroes the local scale and offsets, so the
 * target sits at that point.
 */
using UnityEngine;

/// <summary>
/// Action move ship.
/// </summary>
public class ActionMoveShip : Action
{
	public GameObject target;
	
	public override void perform()
	{
		GameObject g = new GameObject();
		g.name = "MoveShip";
		g.transform.parent = PlanetGameController.Instance.worldController.polarPlanet.transform;
		g.transform.position = target.transform.position;
		g.transform.localScale = target.transform.localScale;
		target.transform.parent.transform.parent = g.transform;
		target.transform.parent.transform.localScale = Vector3.one;
		target.transform.localPosition = Vector3.zero;
		target.transform.parent.localPosition = Vector3.zero;
	}
}
