/*
 * Runs the menu scenes on a fresh engine with seeded saved progress and checks the results. The
 * level menu's pages, fruits and locks must show correctly. The music and effects switches must
 * work, and reset must keep them while clearing progress. Scene flow must pass from the loader
 * through the bridge with the expected printed log lines, and the sound test pieces must light and
 * play. Start redirects Console into the log writer, seeds progress through GameDataModel, and
 * sets LevelController's static page flags before loading. Scenes loaded later in the same test
 * read those statics, as the page test does when it changes them.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// These are the menu buttons' screen points as touch commands. Some are also joined into
	/// multi-line scripts with "\n", and in the sound test scene the same points hit other buttons.
	/// </summary>
	const string MusicSwitch = "touch 96 576", FXSwitch = "touch 192 576", ResetButton = "touch 768 576", SoundTestButton = "touch 672 576";
	/// <summary>
	/// xUnit makes a new instance of the class for every test, so each test captures into its own
	/// empty writer.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	/// <summary>A fresh engine with known saved state: the given levels unlocked and the given fruits reached, music and effects on. The splash runs on to the level menu.</summary>
	Runner Start (string scene, int unlocked = 0, params int[] fruits)
	{
		// Console is redirected before the engine starts, so the startup lines checked in the
		// scene flow test reach the log.
		System.Console.SetOut(log);
		Runner runner = TestHost.Start(null);
		// This unlocks indexes 1 through unlocked. With 12, the first test expects Level13 open
		// and Level14 locked, so the menu's LevelN shows index N-1 and index 0 needs no unlock.
		for (int i = 1; i <= unlocked; i++) GameDataModel.unlockLevel(i);
		// Fruit counts go to level indexes from 0 in order. Passing 2 and 3 gives Level1 two
		// fruits and Level2 three, a total of 5 as the menu text checks.
		for (int i = 0; i < fruits.Length; i++) GameDataModel.onLevelReached(i, 10f, fruits[i]);
		LevelController.currentLevelIdx = 0;
		// With setLastLevel true, the menu opens on the page holding the last unlocked level. With
		// 12 unlocked that is x -30, and with 29 it is -60.
		LevelController.setLastLevel = true;
		runner.Load(scene);
		// The splash needs 125 waits to reach the menu; the other scenes get 5 to settle.
		runner.Execute(scene == "Splash" ? "wait 125" : "wait 5");
		return runner;
	}

	static string Mat (string name) { return Runner.Find(name).renderer.sharedMaterial.name; }
	static float MenuX () { return Runner.Find("LevelController").transform.position.x; }
	static bool Playing (string name) { return Runner.Find(name).audio.isPlaying; }

	[Fact]
	public void LevelMenuShowsProgressPagesAndLoadsAnUnlockedLevelThroughBridge ()
	{
		Runner runner = Start("Splash", 12, 2, 3);
		// Pages sit 30 units apart, at x 0, -30, -60 and -90. DotK is on when x is -30 × K, so
		// Dot1 is on here.
		Assert.Equal(-30f, MenuX(), 3);
		Assert.Equal("DotOn", Mat("PageDots/Dot1"));
		Assert.Equal(new[] { "Fruit", "Fruit", "NoFruit" }, new[] { 0, 1, 2 }.Select(f => Mat("Level1/Fruit" + f)));
		Assert.Equal("Fruit", Mat("Level2/Fruit2"));
		Assert.Equal("NoFruit", Mat("Level13/Fruit0"));
		Assert.Equal("LevelLocked", Mat("Level14"));
		Assert.False(Runner.Find("Level14").GetComponent<Level>().label.gameObject.activeSelf);
		Assert.Equal("5/90", Runner.Find("TotalFruits").GetComponent<TextMesh>().text);

		// Level14 is locked, so tapping it must leave the menu loaded.
		runner.Execute("tap Level14");
		Assert.Equal("AdventureMenu", Engine.loadedLevelName);
		// A 400-pixel right-to-left swipe over 10 steps turns one page, from -30 to -60. The swipe
		// back and the tap on Level13 then go through the bridge.
		runner.RunScript("wait 2\nswipe 700 300 300 300 10\nwait 30");
		Assert.Equal(-60f, MenuX(), 3);
		Assert.Equal("DotOn", Mat("PageDots/Dot2"));
		Assert.Equal("DotOff", Mat("PageDots/Dot1"));
		runner.RunScript("swipe 300 300 700 300 10\nwait 30\ntap Level13");
		Assert.Equal("CartesianPlanetController", AutoBridgeScene.sceneName);
		// The chosen level name is kept in a private static field of PlanetGameController, so it
		// is read through reflection.
		Assert.Equal("Level13", typeof(PlanetGameController).GetField("startingLevelName", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
	}

	[Fact]
	public void SwitchesSilenceMusicAndEffectsAndResetKeepsThem ()
	{
		Runner runner = Start("Splash", 3, 1);
		MusicController music = MusicController.Instance;
		Assert.Single(music.musics, s => s.isPlaying);
		// After playing Level1 and reloading Splash, exactly one MusicController and one
		// IngameMusicController must exist. The first music instance must still play exactly one
		// track.
		runner.RunScript("tap Level1\nwait 60\nload Splash\nwait 125");
		Assert.Single(Engine.SceneObjects(), o => o.GetComponent<MusicController>() != null);
		Assert.Single(Engine.SceneObjects(), o => o.GetComponent<IngameMusicController>() != null);
		Assert.Single(music.musics, s => s.isPlaying);
		runner.Execute(MusicSwitch);
		Assert.Equal("MusicOff", Mat("MusicSwitch"));
		Assert.DoesNotContain(music.musics, s => s.isPlaying);
		runner.Execute(FXSwitch);
		Assert.Equal("AudioFXOff", Mat("AudioFXSwitch"));
		runner.Execute(ResetButton);
		// After reloading the prefs, both switches must read 0 against a default of 1, so reset
		// kept them. Progress is cleared: level 1 is locked again and level 0 has no fruits.
		PlayerPrefs.Reload();
		Assert.Equal(0, PlayerPrefs.GetInt("musicOn", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("audioFXOn", 1));
		Assert.Equal(1, PlayerPrefs.GetInt("level1_locked"));
		Assert.Equal(0, PlayerPrefs.GetInt("level0_fruits"));

		// In the sound test, 288 448 is the jump piece. With effects off it stays silent. The FX
		// point then turns effects back on, and the same touch plays Jump.
		runner.RunScript(SoundTestButton + "\nwait 2\ntouch 288 448");
		Assert.Equal(IngameMusicController.State.IDLE, IngameMusicController.Instance.state);
		Assert.False(Playing("Jump"));
		runner.RunScript(FXSwitch + "\ntouch 288 448");
		Assert.True(Playing("Jump"));
	}

	[Fact]
	public void SceneFlowGoesFromLoaderToMenuAndThroughBridgeWithAnalyticsAndReview ()
	{
		// With no levels unlocked, the loader hands over to Splash within the first 5 waits.
		Runner runner = Start("Loader");
		Assert.Equal("Splash", Engine.loadedLevelName);
		Assert.Contains("[Flurry] startSession FULL_KEY", log.ToString());
		runner.Execute("wait 100");
		Assert.Equal("Splash", Engine.loadedLevelName);
		// The splash is still up after 105 waits in all and gives way to the menu by 135, where
		// the analytics and review-prompt lines are printed.
		runner.Execute("wait 30");
		Assert.Equal("AdventureMenu", Engine.loadedLevelName);
		Assert.Contains("[Flurry] logEvent onAdventureMenu timed", log.ToString());
		Assert.Contains("[Etcetera] askForReview {launchesUntilPrompt=3", log.ToString());

		// Scene changes pass through Bridge, and SoundTest loads 2 waits later. In SoundTest, 96
		// 576 returns to the menu.
		runner.Execute(SoundTestButton);
		Assert.Equal("Bridge", Engine.loadedLevelName);
		runner.Execute("wait 2");
		Assert.Equal("SoundTest", Engine.loadedLevelName);
		runner.RunScript("touch 96 576\nwait 2");
		Assert.Equal("AdventureMenu", Engine.loadedLevelName);
		// Three page swipes reach the last page, where 480 224 opens the more-games link, which is
		// logged. Tapping Level1 then logs the selection and bridges to the planet scene.
		runner.RunScript(string.Concat(Enumerable.Repeat("swipe 700 300 300 300 10\nwait 30\n", 3)) + "touch 480 224\ntap Level1");
		Assert.Contains("[OpenURL] http://example.com/more-games", log.ToString());
		Assert.Contains("[Flurry] logEvent onLevelSelected_Level1 timed", log.ToString());
		Assert.Equal("CartesianPlanetController", AutoBridgeScene.sceneName);
	}

	[Fact]
	public void MenuOpensOnTheLastUnlockedPageOrTheSetOneAndSwipesStayInRange ()
	{
		// With 29 unlocked and setLastLevel still true, the menu opens at -60. Clearing the flag
		// with currentLevelIdx 3 makes the next load open at 0.
		Start("Splash", 29);
		Assert.Equal(-60f, MenuX(), 3);
		LevelController.currentLevelIdx = 3;
		LevelController.setLastLevel = false;
		Runner runner = new Runner();
		runner.RunScript("load AdventureMenu\nwait 2");
		Assert.Equal(0f, MenuX(), 3);
		Assert.Equal(4, Runner.Find("PageDots").transform.childCount);

		// A left-to-right swipe on the first page has no page to go to, so x stays 0.
		runner.RunScript("swipe 300 300 700 300 10\nwait 30");
		Assert.Equal(0f, MenuX(), 3);
		// An 80-pixel swipe is too short to turn a page.
		runner.RunScript("swipe 500 300 420 300 10\nwait 30");
		Assert.Equal(0f, MenuX(), 3);
		// Four right-to-left swipes from page 0 stop at page 3, x -90, the last of the four pages.
		// The fourth swipe is ignored.
		runner.RunScript(string.Concat(Enumerable.Repeat("swipe 700 300 300 300 10\nwait 30\n", 4)));
		Assert.Equal(-90f, MenuX(), 3);
		Assert.Equal(3, Runner.Find("LevelController").GetComponent<LevelController>().page);
		Assert.Equal("DotOn", Mat("PageDots/Dot3"));
	}

	[Fact]
	public void ProgressKeepsTheBestFruitsAndIgnoresLevelsPastTheLast ()
	{
		Start("Splash", 0, 3);
		// A later result with fewer fruits must not lower the stored best of 3.
		GameDataModel.onLevelReached(0, 20f, 1);
		// Unlocking index NUM_LEVELS, one past the last, is expected to have no effect on the menu
		// or totals.
		GameDataModel.unlockLevel(GameDataModel.NUM_LEVELS);
		Assert.Equal(3, GameDataModel.getNumberOfReachedFruits());
		new Runner().RunScript("load AdventureMenu\nwait 2");
		Assert.Equal("Fruit", Mat("Level1/Fruit2"));
		Assert.Equal("3/90", Runner.Find("TotalFruits").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void SoundPiecesFollowTheirSounds ()
	{
		Runner runner = Start("Splash");
		MusicController music = MusicController.Instance;
		// Opening the sound test stops every menu track and starts the intro.
		runner.RunScript(SoundTestButton + "\nwait 2");
		Assert.DoesNotContain(music.musics, s => s.isPlaying);
		IngameMusicController ingame = IngameMusicController.Instance;
		Assert.True(ingame.introAudio.isPlaying);
		// The in-game track is still silent after 115 waits. By 125 the state is GAME and that
		// track plays.
		runner.Execute("wait 115");
		Assert.False(ingame.inGameAudio.isPlaying);
		runner.Execute("wait 10");
		Assert.Equal(IngameMusicController.State.GAME, ingame.state);
		Assert.True(ingame.inGameAudio.isPlaying);

		// A sound name that is not known makes play return null.
		Assert.Null(Runner.Find("AudioFXController").GetComponent<AudioFXController>().play("Unknown"));
		// The jump light is on one wait after the touch and off by 31. The fruit light goes off
		// within 7 waits while its sound still plays.
		runner.RunScript("touch 288 448\nwait 1");
		Assert.Equal("LightOn", Mat("JumpLight"));
		runner.Execute("wait 30");
		Assert.Equal("LightOff", Mat("JumpLight"));
		runner.RunScript("touch 480 448\nwait 1");
		Assert.Equal("LightOn", Mat("FruitLight"));
		runner.Execute("wait 6");
		Assert.Equal("LightOff", Mat("FruitLight"));
		Assert.True(Playing("Fruit"));

		// Touching the drum and then the shaker starts the drum. The shaker's volume is 1 at once,
		// falls to 0 within 3 waits, and its source keeps playing.
		runner.RunScript("touch 672 448\ntouch 672 192");
		Assert.True(Playing("Drum"));
		Assert.Equal(1f, Runner.Find("Shaker").audio.volume);
		runner.Execute("wait 3");
		Assert.Equal(0f, Runner.Find("Shaker").audio.volume);
		Assert.True(Playing("Shaker"));
	}
}
