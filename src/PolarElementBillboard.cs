using UnityEngine;

/// <summary>
/// Polar element that also keeps its up pointing away from the planet centre.
/// </summary>
public class PolarElementBillboard : PolarElement
{
	public override void reset()
	{
		moveToWorldPosition();
		orientateAsBillboard();
	}

	public override void update()
	{
		if (isStatic) return;

		moveToWorldPosition();
		orientateAsBillboard();
	}
}
