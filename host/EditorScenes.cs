/*
 * Registers two editor scene builders with Engine: a flat level with a loader and three
 * tile-marker colliders, and a planet level editor whose palette editor, paint editor and planet
 * loader are linked to one another. Both builders reuse the one Atlas material that is fetched
 * once, at registration.
 */
using UnityEngine;

public static class EditorScenes
{
	public static void Register ()
	{
		Material atlas = Build.Mat("Atlas");
		Engine.RegisterScene("LevelEditorLevel", () => {
			Build.Add<LevelEditorLoader>(Build.Obj("LevelEditorLoader"), l => { l.level = "LevelEditorLevel"; l.atlas = atlas; });
			GameObject level = Build.Obj("Level");
			CartesianPlanet cp = Build.Add<CartesianPlanet>(Build.Obj("CartesianPlanet", level.transform));
			Build.Add<WorldController>(level, w => w.cartesianPlanet = cp);
			(int i, int j, TileController.TileType t)[] markers = { (10, 0, TileController.TileType.TILE_10), (11, 0, TileController.TileType.TILE_21), (40, 1, TileController.TileType.TILE_33) };
			foreach (var m in markers) {
				// Each marker is centred on tile (i, j). For the (10, 0) marker, x is 10.5 tile
				// widths and y is groundRadius plus half a tile height.
				GameObject go = Build.Obj("Collider", cp.transform, cp.tileWidth * (m.i + 0.5f), cp.groundRadius + cp.tileHeight * (m.j + 0.5f));
				go.layer = LayerMask.NameToLayer("Colliders");
				Build.Box(go, cp.tileWidth, cp.tileHeight);
				Build.Add<CartesianElementCollider>(go, c => c.tileType = m.t);
			}
		});
		Engine.RegisterScene("PlanetLevelEditor", () => {
			Build.Camera("Main Camera", 10f).transform.position = new Vector3(12f, 0f, -10f);
			Build.Obj("Planes");
			TileController tc = Build.Add<TileController>(Build.Obj("TileController"));
			Build.Add<WorldController>(Build.Obj("WorldController"));
			Build.Add<PolarPlanet>(Build.Obj("PolarPlanet"));
			Build.Add<TileMap>(Build.Obj("TileMap"), t => t.tileController = tc);
			PaletteEditor palette = Build.Add<PaletteEditor>(Build.Obj("PaletteEditor"), p => {
				p.mat = atlas; p.simplePlane = new Mesh(); p.offset = new Vector3(0f, -9f, 0f); p.size = 8; p.width = 8; p.height = 8;
			});
			PaintTilesEditor paint = Build.Add<PaintTilesEditor>(Build.Obj("PaintTilesEditor"), p => { p.mat = atlas; p.simplePlane = new Mesh(); p.paletteEditor = palette; });
			// The loader is built after the paint editor so that it can be handed that instance.
			// It is then stored back on the paint editor, which links the two both ways.
			paint.planetLoader = Build.Add<PlanetLoader>(Build.Obj("PlanetLoader"), l => l.paintTilesEditor = paint);
		});
	}
}
