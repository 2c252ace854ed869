/*
 * Drives the level editor scene with scripted clicks, keys and mouse moves, and a bare planet, and
 * checks the expected results. All editor components must share one CartesianPlanet. Loaded planes
 * must carry the expected tile types and texture cells. Palette clicks and number keys must select
 * tiles, and holding shift over the planet must leave a plane painted. Planet-relative points must
 * map to clamped tile indices. A tile's look is checked by comparing Offset, the texture offset
 * its renderer shows, with Cell, the offset TileController assigns to a type. Each scene test
 * starts its own host, so no state carries between them.
 */
using UnityEngine;
using Xunit;

public class EditorTests
{
	static TileType Tile (string name) { return Runner.Find(name).GetComponent<TileType>(); }
	static Vector2 Offset (string name) { return Runner.Find(name).GetComponent<MeshRenderer>().material.mainTextureOffset; }
	/// <summary>
	/// Takes v0 of the coordinates TileController returns for the enum's name, for example
	/// "TILE_10". The tests use it as the texture offset that any object of that type must show.
	/// </summary>
	static Vector2 Cell (TileController.TileType t) { return Runner.Find("TileController").GetComponent<TileController>().getTextCoords(t.ToString()).v0; }

	[Fact]
	public void LevelEditorLinksLoadsMarkersSelectsAndPaints ()
	{
		Runner runner = TestHost.Start("LevelEditorLevel");
		runner.RunScript("wait 3");
		CartesianPlanet cp = Runner.Find("CartesianPlanet").GetComponent<CartesianPlanet>();
		PaletteEditor palette = Runner.Find("PaletteEditor").GetComponent<PaletteEditor>();
		Assert.True(Runner.Find("LevelEditorLoader").GetComponent<LevelEditorLoader>().isLinked);
		Assert.Same(cp, Runner.Find("PaintTilesEditor").GetComponent<PaintTilesEditor>().cartesianPlanet);
		Assert.Same(cp, palette.cartesianPlanet);
		Assert.Same(cp, Runner.Find("WorldController").GetComponent<WorldController>().cartesianPlanet);
		Assert.Same(cp, Runner.Find("PolarPlanet").GetComponent<PolarPlanet>().cartesianPlanet);
		Assert.Same(cp, Runner.Find("TileMap").GetComponent<TileMap>().cartesianPlanet);
		Assert.Same(cp, Runner.Find("PlanetLoader").GetComponent<PlanetLoader>().cartesianPlanet);
		Assert.Equal(64, Runner.Find("PaletteEditor").transform.childCount);
		// There is one plane per planet cell, so Planes must hold exactly cols × rows children.
		Assert.Equal(cp.cols * cp.rows, Runner.Find("Planes").transform.childCount);

		// The true argument includes inactive objects, so no element collider may exist anywhere
		// under the planet, hidden or not.
		Assert.Empty(cp.GetComponentsInChildren<CartesianElementCollider>(true));
		Assert.Equal(TileController.TileType.TILE_21, Tile("Plane_1100").tileType);
		Assert.Equal(Cell(TileController.TileType.TILE_33), Offset("Plane_4001"));
		Assert.Equal(TileController.TileType.TILE_00, Tile("Plane_1200").tileType);

		runner.RunScript("click 208 206");
		Assert.Equal(TileController.TileType.TILE_13, palette.selectedTile);
		runner.RunScript("press 2");
		Assert.Equal(TileController.TileType.TILE_10, palette.selectedTile);
		// The script hovers at 200 470 with LeftShift held for two waits while TILE_10 is
		// selected. Key 1 then changes the selection before a second shift hold at 163 455. The
		// asserts expect Plane_1601 to keep TILE_10 with its cell and a 0.125 texture scale on
		// both axes, and Plane_1000 to stay TILE_00.
		runner.RunScript("mouse 200 470\nhold LeftShift\nwait 2\nrelease LeftShift\npress 1\nmouse 163 455\nhold LeftShift\nwait 1");
		Assert.Equal(TileController.TileType.TILE_10, Tile("Plane_1601").tileType);
		Assert.Equal(Cell(TileController.TileType.TILE_10), Offset("Plane_1601"));
		Assert.Equal(new Vector2(0.125f, 0.125f), Runner.Find("Plane_1601").GetComponent<MeshRenderer>().material.mainTextureScale);
		Assert.Equal(TileController.TileType.TILE_00, Tile("Plane_1000").tileType);
	}

	[Fact]
	public void PlanetPointToTileIndexFollowsThePlanetAndClamps ()
	{
		Program.Setup();
		CartesianPlanet cp = new GameObject("P").AddComponent<CartesianPlanet>();
		cp.transform.position = new Vector3(5f, -2f, 0f);
		// The planet sits at (5, -2), so each case's x is an offset from x 5 and its y a height
		// above this ground line.
		float ground = -2f + cp.groundRadius;
		(float x, float y, int i, int j)[] cases = {
			(5.01f, ground + 0.01f, 0, 0), (5.31f, ground + 1.2f, 1, 2), (5f + cp.planetSurface - 0.01f, ground + 2.49f, 123, 4),
			(4f, ground - 1f, 0, 0), (40f, ground + 9f, 123, 4)
		};
		// The fourth case lies left of and below the origin and clamps to (0, 0). The fifth is far
		// past the right and top and clamps to (123, 4), the same index as the point just inside
		// planetSurface at 2.49 above ground.
		foreach (var c in cases) {
			TileIndex ti = cp.cartesianToTileIndex(new Vector3(c.x, c.y, 0f));
			Assert.Equal((c.i, c.j), (ti.i, ti.j));
		}
	}

	[Fact]
	public void EveryPaletteTileSelectsTheTypeAndCellItShows ()
	{
		Runner runner = TestHost.Start("LevelEditorLevel");
		runner.RunScript("wait 3");
		PaletteEditor palette = Runner.Find("PaletteEditor").GetComponent<PaletteEditor>();
		foreach (Transform tile in Runner.Find("PaletteEditor").transform) {
			// Each child is clicked at the screen point of its world position, so every palette
			// tile must select its own type and already show the cell of that type.
			Runner.Click(Camera.main.WorldToScreenPoint(tile.position));
			Assert.Equal(tile.GetComponent<TileType>().tileType, palette.selectedTile);
			Assert.Equal(Cell(palette.selectedTile), tile.GetComponent<MeshRenderer>().material.mainTextureOffset);
		}
		// Clicking at 900 600 is expected to select TILE_77, and key 1 then returns the selection
		// to TILE_00.
		runner.RunScript("click 900 600");
		Assert.Equal(TileController.TileType.TILE_77, palette.selectedTile);
		runner.RunScript("press 1");
		Assert.Equal(TileController.TileType.TILE_00, palette.selectedTile);
	}
}
