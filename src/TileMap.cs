using UnityEngine;

/// <summary>
/// The planet's tiles as atlas cells, tileMap[i][j] for column i and row j. Every tile starts as
/// TILE_00; each CartesianElementCollider of the planet sets the tile at its tile index.
/// </summary>
public class TileMap : MonoBehaviour
{
	public CartesianPlanet cartesianPlanet;
	public TileController tileController;

	public Tile[][] tileMap;

	public void link()
	{
		int cols = cartesianPlanet.cols;
		int rows = cartesianPlanet.rows;
		tileMap = new Tile[cols][];
		for (int i = 0; i < cols; i++) {
			tileMap[i] = new Tile[rows];
			for (int j = 0; j < rows; j++) {
				tileMap[i][j] = tileController.getTextCoords(TileController.TileType.TILE_00.ToString());
			}
		}

		// Same placement as PlanetLoader: the collider's position picks its tile.
		CartesianElementCollider[] colliders = cartesianPlanet.GetComponentsInChildren<CartesianElementCollider>(true);
		foreach (CartesianElementCollider c in colliders) {
			TileIndex ti = cartesianPlanet.cartesianToTileIndex(c.transform.position);
			tileMap[ti.i][ti.j] = tileController.getTextCoords(c.tileType.ToString());
		}
	}
}
