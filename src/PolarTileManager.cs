using UnityEngine;

/// <summary>
/// Round side of the PlanetManager prototype: link puts a copy of every flat tile on the circle,
/// with the mapping PlanetManager uses for the character (radius plus y, 10 degrees per unit of x).
/// </summary>
public class PolarTileManager : MonoBehaviour
{
	/// <summary>
	/// Runs after CartesianTileManager.link, as PlanetManager.Start calls them.
	/// </summary>
	public void link()
	{
		PlanetManager planetManager = PlanetManager.Instance;

		foreach (Transform tile in planetManager.cartesianTileManager.tiles) {
			Vector3 cartesian = tile.position;
			float r = planetManager.radius + cartesian.y;
			float angle = cartesian.x * 10;

			GameObject copy = Instantiate(tile.gameObject) as GameObject;
			copy.transform.parent = transform;
			copy.transform.position = new Vector3(r * Mathf.Cos(Mathf.Deg2Rad * angle), r * Mathf.Sin(Mathf.Deg2Rad * angle), cartesian.z);
			// Up points away from the centre.
			copy.transform.rotation = Quaternion.Euler(0f, 0f, angle - 90f);
		}
	}
}
