using UnityEngine;

/// <summary>
/// Round-view twin of a CartesianElement: it stands where the polar planet maps its cartesian
/// element. The default reset places it; the default update follows the element unless isStatic.
/// </summary>
public class PolarElement : GameElement
{
	public CartesianElement cartesianElement;
	public PolarPlanet polarPlanet;
	public bool isStatic = false;

	public Vector3 worldPosition { get { return getWorldPosition(); } }

	/// <summary>
	/// Polar angle of the cartesian element in radians: 0 straight up, growing clockwise, one turn
	/// per strip width.
	/// </summary>
	public float angle { get { return getHeightAngle().y; } }

	public Vector3 getWorldPosition()
	{
		return polarPlanet.polarToWorld(getHeightAngle());
	}

	/// <summary>
	/// (height, angle) of the cartesian element, as CartesianPlanet.cartesianToPolar gives it.
	/// </summary>
	private Vector2 getHeightAngle()
	{
		return polarPlanet.cartesianPlanet.cartesianToPolar(cartesianElement.transform.position);
	}

	public void moveToWorldPosition()
	{
		transform.position = getWorldPosition();
	}

	/// <summary>
	/// Up points away from the planet centre: rolled by minus the polar angle, as the camera is.
	/// </summary>
	public void orientateAsBillboard()
	{
		transform.rotation = Quaternion.Euler(0f, 0f, -angle * Mathf.Rad2Deg);
	}

	public override void reset()
	{
		moveToWorldPosition();
	}

	public override void update()
	{
		if (isStatic) return;

		moveToWorldPosition();
	}
}
