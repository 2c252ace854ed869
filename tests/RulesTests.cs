/*
 * Each test builds its objects directly with Build helpers or AddComponent instead of loading a
 * scene, then checks one rule against exact or rounded values.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the game's own new classes carry: the polar mapping, the tile atlas and the saved progress.</summary>
public class RulesTests
{
	[Fact]
	public void PolarTwinStandsWhereTheCameraRollPutsItOnTop ()
	{
		TestHost.Start(null);
		CartesianPlanet cartesian = Build.Add<CartesianPlanet>(Build.Obj("CartesianPlanet"));
		PolarPlanet polar = Build.Add<PolarPlanet>(Build.Obj("PolarPlanet"), p => p.cartesianPlanet = cartesian);
		// An element a quarter of the way along the surface maps to the angle π/2. At height 3 it
		// stands 3 units out along the x axis.
		CartesianElementSimple elem = Build.Add<CartesianElementSimple>(Build.Obj("Elem", null, cartesian.planetSurface / 4f, 3f));
		PolarElement twin = Build.Add<PolarElement>(Build.Obj("Twin"), t => { t.cartesianElement = elem; t.polarPlanet = polar; });
		twin.reset();
		Assert.True(Vector3.Distance(new Vector3(3f, 0f, 0f), twin.transform.position) < 1e-4f);
		Assert.Equal(Mathf.PI / 2f, twin.angle, 4);

		LookAt look = Build.Add<LookAt>(Build.Camera("Camera", 4f).gameObject, l => l.target = twin.gameObject);
		look.reset();
		// The camera roll is 360 minus the angle in degrees, 270 here.
		Assert.Equal(360f - twin.angle * Mathf.Rad2Deg, look.transform.eulerAngles.z, 2);
		// After billboard orientation the twin's up vector points along +x, away from the centre.
		twin.orientateAsBillboard();
		Assert.True(Vector3.Distance(twin.transform.up, Vector3.right) < 1e-4f);
	}

	[Fact]
	public void PaletteNamesAndCastsNameTheSameAtlasCell ()
	{
		var controller = new GameObject("TileController").AddComponent<TileController>();
		for (int i = 0; i < 8; i++)
			for (int j = 0; j < 8; j++)
				Assert.Equal("TILE_" + j + i, ((TileController.TileType)(i * 8 + j)).ToString());
		// TILE_21 is column 2, row 1. With eighths of the atlas, v0 is (2*0.125, 1*0.125) = (0.25,
		// 0.125) and v2 is one cell further, (0.375, 0.25).
		Tile tile = controller.getTextCoords("TILE_21");
		Assert.Equal(new Vector2(0.25f, 0.125f), tile.v0);
		Assert.Equal(new Vector2(0.375f, 0.25f), tile.v2);
	}

	[Fact]
	public void ProgressKeepsTheBestFruitsAndSurvivesAReload ()
	{
		TestHost.Start(null);
		GameDataModel.resetOnlyLevels();
		Assert.False(GameDataModel.getLevel(0).isLocked);
		Assert.True(GameDataModel.getLevel(1).isLocked);
		GameDataModel.onLevelReached(3, 12f, 2);
		// A second reach with fewer fruits keeps the 2 fruits but replaces the time, since 9 beats
		// 12.
		GameDataModel.onLevelReached(3, 9f, 1);
		GameDataModel.unlockLevel(4);
		Assert.Equal(2, GameDataModel.getNumberOfReachedFruits());

		// The values are read back after a reload, so they come from stored preferences.
		PlayerPrefs.Reload();
		Assert.Equal(2, PlayerPrefs.GetInt("level3_fruits"));
		Assert.Equal(9f, PlayerPrefs.GetFloat("level3_time"));
		Assert.Equal(0, PlayerPrefs.GetInt("level4_locked"));
	}
}
