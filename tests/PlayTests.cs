/*
 * Drives the play scene by loading a level by index, feeding scripted input (held and pressed
 * keys, tilts, clicks, waits counted in frames) and then inspecting the game controller, the
 * character, the camera and the saved progress. Play must run before Game or Char are read,
 * because both go through the controller's static Instance. All tests share the static log writer,
 * which captures console output, so checks for printed events see only what was printed since the
 * last Play call. Some tests call controller methods directly instead of scripting input, so they
 * can set counts and timings exactly.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PlayTests
{
	/// <summary>
	/// Replaced on every Play call and installed as console output, so it holds only what the
	/// current test's scene printed.
	/// </summary>
	static StringWriter log;

	/// <summary>The play scene on the given level, as the level menu loads it, run until it plays.</summary>
	static Runner Play (int level)
	{
		Runner r = TestHost.Start(null);
		// Console output is redirected only after Start, so anything printed while the runner
		// starts is not captured.
		System.Console.SetOut(log = new StringWriter());
		PlanetGameController.load("CartesianPlanetController", level);
		// The 50 frames let loading finish, so callers can expect the PLAYING state, as the first
		// test asserts.
		r.Execute("wait 50");
		return r;
	}

	/// <summary>
	/// Both properties are read again on every access, so they always follow the controller
	/// instance that is current.
	/// </summary>
	static PlanetGameController Game { get { return PlanetGameController.Instance; } }
	static CartesianElementChar Char { get { return Game.cartesianChar; } }

	[Fact]
	public void StartAndLoadPlaysTheLevelWithTheCameraRolledToTheFollower ()
	{
		// Index 4 yields a world named Level5: indices count from zero and names count from one.
		Play(4);
		Assert.Equal(PlanetGameController.State.PLAYING, Game.state);
		Assert.Equal("Level5", Game.worldController.name);
		Assert.False(Game.loadingPlane.activeSelf);
		Assert.Equal(CartesianElementChar.State.IDLE, Char.state);
		Assert.Equal(4 * 124 * 5, Runner.Find("Disc").GetComponent<MeshFilter>().mesh.vertices.Length);
		// The follower's polar angle in degrees, negated, must match the camera roll. DeltaAngle
		// maps both into -180..180, so for example 350 and -10 compare equal.
		float angle = Game.worldController.cartesianPlanet.cartesianToPolar(Game.cartesianFollower.transform.position).y * Mathf.Rad2Deg;
		Assert.Equal(Mathf.DeltaAngle(0f, -angle), Mathf.DeltaAngle(0f, Camera.main.transform.eulerAngles.z), 1);
		Assert.Equal(Game.polarFollower.transform.position.x, Camera.main.transform.position.x, 3);
	}

	[Fact]
	public void RunAndJumpDoubleJumpsCrossesTheSeamAndIsFollowed ()
	{
		Runner r = Play(1);
		Assert.True(Char.isOnPlatform);
		r.RunScript("hold D\nwait 25");
		float y0 = Char.transform.position.y, peak = y0;
		// Space is pressed three times, at 0, 15 and 20 frames. The peak height is sampled every
		// frame for 25 frames after that.
		r.RunScript("press Space\nwait 15\npress Space\nwait 5\npress Space");
		for (int i = 0; i < 25; i++) { r.Execute("wait 1"); peak = Mathf.Max(peak, Char.transform.position.y); }
		// A press while rising is ignored; the mid-air jump once falling aims just over the first jump's peak.
		Assert.InRange(peak, y0 + 1.35f, y0 + 1.45f);
		// Each effect plays exactly once, so of the three presses only one jump and one double
		// jump take effect.
		Assert.Equal(1, Game.visualFXController.getFXByName("DoubleJump").playCount);
		Assert.Equal(1, Game.visualFXController.getFXByName("Jump").playCount);
		r.RunScript("wait 35\nrelease D\nwait 30");
		Assert.InRange(Char.transform.position.x, 50f, 52f);
		Assert.Equal(CartesianElementChar.State.IDLE, Char.state);
		Assert.True((Game.polarChar.transform.position - Game.polarFollower.transform.position).magnitude < 0.5f);
		// The tilt steers in place of the keys, and the level tilt then stops the run, leaving the
		// character standing at height 5.45.
		r.RunScript("tilt 0 0.1 -1\nwait 34\ntilt 0 0 -1\nwait 30");
		Assert.InRange(Char.transform.position.x, 72.8f, 74f);
		Assert.Equal(5.45f, Char.transform.position.y, 2);
	}

	[Fact]
	public void FruitsAndVictoryRecordsTheWinOnceAndShowsTheClearedScreen ()
	{
		Runner r = Play(0);
		r.RunScript("hold A\nwait 28");
		Assert.Equal(1, Game.fruitController.charFruits);
		Assert.Equal("Fruit", Runner.Find("FruitIcon1").renderer.material.mainTexture.name);
		Assert.True(Runner.Find("CatchFruit").GetComponent<AudioSource>().isPlaying);
		// The fruit pickup prints an event tagged with the one-based level name.
		Assert.Contains("onFruitRecollected_Level1", log.ToString());
		r.RunScript("press Space\nwait 60\nrelease A\nwait 5");
		Assert.Equal(PlanetGameController.State.FRUIT_RECOLLECTED, Game.state);
		Assert.False(Char.isInputActive);
		r.Execute("wait 240");
		Assert.Equal(PlanetGameController.State.WIN, Game.state);
		// A split count of 2 means the win event appears exactly once, even after 240 frames in
		// the WIN state.
		Assert.Equal(2, log.ToString().Split("onWin_Level1").Length);
		Assert.Equal("LEVEL 1 CLEARED", Runner.Find("VictoryText").GetComponent<TextMesh>().text);
		Assert.Equal("Fruit", Runner.Find("VictoryFruitIcon1").renderer.material.mainTexture.name);
		Assert.Equal("NoFruit", Runner.Find("VictoryFruitIcon2").renderer.material.mainTexture.name);
		Assert.True(GameDataModel.levels[0].isReached);
		Assert.Equal(1, GameDataModel.levels[0].numberOfFruits);
		Assert.False(GameDataModel.levels[1].isLocked);
		// The win is also persisted to PlayerPrefs, not kept only in GameDataModel.
		Assert.Equal(1, PlayerPrefs.GetInt("level0_reached", 0));
		Assert.DoesNotContain("askForReview", log.ToString());
		r.RunScript("click 672 192\nwait 60\ntap Pause\nwait 30\nclick 672 192\nwait 60");
		Assert.False(Game.victoryScreen.gameObject.activeSelf);
		Assert.Equal("Level3", Assert.Single(Engine.SceneObjects(), o => o.GetComponent<WorldController>() != null).name);
	}

	[Fact]
	public void OnWinKeepsTheBestTimeAndAsksForReviewAfterLevels10And23And30 ()
	{
		Play(0);
		// Indices 8, 9, 22 and 29 are levels 9, 10, 23 and 30. The log is cleared on each pass, so
		// the review check sees only that call.
		foreach (int level in new[] { 8, 9, 22, 29 }) {
			log.GetStringBuilder().Clear();
			Game.currentLevelIdx = level;
			// Setting levelTime 50 seconds before now makes this run last 50 seconds. The stored
			// best of 20 is lower, so 20 stays.
			Game.levelTime = Time.timeSinceLevelLoad - 50f;
			Game.lastReachTime = 20f;
			Game.onWin();
			Assert.Equal(20f, GameDataModel.levels[level].reachedTime);
			Assert.Equal(level != 8, log.ToString().Contains("askForReview"));
		}
		// currentLevelIdx is still 29. With a previous best of 100, the 50-second run replaces it.
		Game.lastReachTime = 100f;
		Game.onWin();
		Assert.Equal(50f, GameDataModel.levels[29].reachedTime, 1);
	}

	[Fact]
	public void ShipDeliveriesWinOnlyAtTheRequiredCount ()
	{
		Play(2);
		Assert.Equal(3, Game.worldController.requiredFruits);
		// The two carried fruits are delivered and the carried count drops to 0. Two delivered is
		// short of the three required, so play continues; one more reaches the count.
		Game.fruitController.charFruits = 2;
		Game.fruitController.addFruits(2);
		Assert.Equal(0, Game.fruitController.charFruits);
		Assert.Equal(PlanetGameController.State.PLAYING, Game.state);
		Game.fruitController.addFruits(1);
		Assert.Equal(PlanetGameController.State.FRUIT_RECOLLECTED, Game.state);
		Assert.Equal(WinSequence.State.DELIVER_FRUIT, Game.winSequence.state);
	}

	[Fact]
	public void CameraFollowerClampsToTheLimitsOnGroundAndOnlyToTheFloorInTheAir ()
	{
		Runner r = Play(0);
		CartesianPlanet p = Game.worldController.cartesianPlanet;
		// On the ground, camera heights range from the camera's vertical size up to the sky
		// radius, and constraintToLimits clamps to both ends.
		Assert.Equal(p.skyRadius, p.maxCartesianCameraHeight, 3);
		Assert.Equal(p.cameraVerticalSize, p.minCartesianCameraHeight, 3);
		Assert.Equal(p.skyRadius, Game.cartesianFollower.constraintToLimits(100f), 3);
		Assert.Equal(p.cameraVerticalSize, Game.cartesianFollower.constraintToLimits(-100f), 3);
		r.RunScript("press Space\nwait 10");
		Assert.True(Char.isJumping);
		// While jumping only the floor applies, so 100 passes through unchanged.
		Assert.Equal(100f, Game.cartesianFollower.constraintToLimits(100f));
		Assert.Equal(p.cameraVerticalSize, Game.cartesianFollower.constraintToLimits(-100f), 3);
	}
}
