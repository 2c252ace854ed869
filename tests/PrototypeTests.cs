/*
 * Exercises prototype scenes (widgets, seed and plant, early character prototypes) through
 * scripted runner input or direct Input and Engine.Frame calls, then checks components looked up
 * by object name. Each test starts its own scene. The layout test starts with no scene and sets
 * the screen size before loading, since the asserted positions and scales depend on that size.
 */
using UnityEngine;
using Xunit;

public class PrototypeTests
{
	static T Get<T> (string name) where T : Component { return Runner.Find(name).GetComponent<T>(); }

	[Fact]
	public void WidgetsAnswerTouchesClicksAndKeys ()
	{
		Runner runner = TestHost.Start("Widgets");
		// One scripted batch touches each widget in turn. The asserts below check each widget's
		// reaction after 60 frames.
		runner.RunScript("wait 2\nclick 608 448\nclick 224 448\nwait 1\nclick 224 320\nwait 1\nclick 224 192\nwait 1\nclick 144 544\npress J\nwait 60");
		Assert.Equal(Color.red, Get<MeshRenderer>("Box").material.color);
		Assert.Equal("Off", Get<UITexture>("Tex").material.name);
		Assert.Equal("spin", Get<Animation>("Anim").playing);
		Assert.Equal(new[] { "touched", "menu button" }, Get<Console>("Console").messages);
		Assert.Equal(1.5f, Get<AudioSource>("Jump").pitch);
				// An alpha of 0 means the feedback has fully faded by the end of the script.
				Assert.Equal(0f, Get<MeshRenderer>("Feedback").material.color.a);
		Assert.Null(GameObject.Find("Spark"));
		Assert.Equal(new Vector3(1.6f, 0.9f, 0f), Get<AutoSetGUI>("Corner").transform.position);
		Assert.Equal(new Vector3(7.5f, 5f, 0f), Runner.Find("Plane").transform.localScale);
		// Input is set directly and Engine.Frame advances exactly one frame. Holding the mouse
		// button over the button makes it ACTIVE for that frame, and releasing it returns it to
		// NORMAL.
		Input.mousePosition = new Vector3(736, 192);
		Input.SetMouseButton(true);
		Engine.Frame();
		Assert.Equal(KGUIButton.GUIButtonStates.ACTIVE, Get<KGUIButton>("KButton").state);
		Input.SetMouseButton(false);
		Engine.Frame();
		Assert.Equal(KGUIButton.GUIButtonStates.NORMAL, Get<KGUIButton>("KButton").state);
	}

	[Fact]
	public void SingingLightsTicksAndTheTriggerGrowsThePlant ()
	{
		Runner runner = TestHost.Start("SeedAndPlant");
		runner.RunScript("wait 30");
		Seed seed = Get<Seed>("Seed");
		Assert.Equal(0f, seed.singMeter);
		Assert.False(Runner.Find("Tick1").activeSelf);
		// After holding 9 for 130 frames the meter reads about 130/60, so it grows one unit per 60
		// frames held. The meter fills the ticks only up to the third.
		runner.RunScript("hold 9\nwait 130\nrelease 9\nwait 1");
		float meter = seed.singMeter;
		Assert.Equal(130f / 60f, meter, 1);
		Assert.True(Runner.Find("Tick3").activeSelf);
		Assert.False(Runner.Find("Tick4").activeSelf);
		runner.RunScript("wait 30");
		// After release the meter falls 0.2 over 30 frames. By then a fruit has been counted and
		// the seed group is hidden.
		Assert.Equal(meter - 0.2f, seed.singMeter, 2);
		Assert.Equal(1, Get<FruitController>("Fruits").charFruits);
		Assert.False(Runner.Find("SeedGroup").activeSelf);
		Assert.False(Runner.Find("Plant").activeSelf);
		// The plant and leaf show only after a further 150 frames.
		runner.RunScript("wait 150");
		Assert.False(Runner.Find("SeedGraphic").activeSelf);
		Assert.True(Runner.Find("Plant").activeSelf && Runner.Find("Leaf").activeSelf);
	}

	[Fact]
	public void EarlyPrototypesJumpMapAndSwapLevels ()
	{
		Runner runner = TestHost.Start("EarlyPrototypes");
		// Three presses, each 5 frames apart, leave the character in the second take-off state,
		// with the first take-off as its previous state.
		runner.RunScript("tilt 0 0 0\nwait 30\npress Space\nwait 5\npress Space\nwait 5\npress Space");
		CharController cc = Get<CharController>("Char");
		Assert.Equal(CharController.States.TAKING_OFF_2, cc.state);
		Assert.Equal(CharController.States.TAKING_OFF, cc.lastState);
		runner.RunScript("wait 90");
		Assert.Equal(CharController.States.RUNNING, cc.state);
		Vector3 p = Runner.Find("Char").transform.position, q = Runner.Find("Physic").transform.position;
		// The Physic object lies 5 plus the character's height from the origin.
		Assert.Equal(5f + p.y, q.magnitude, 3);
		Assert.Equal(0f, Vector3.Distance(new Vector3(0f, 5f, 0f), Runner.Find("Tile2(Clone)").transform.position), 3);
		// Key 2 swaps in a level whose planet has 6 estratos. Key 3 swaps again, to 4 estratos,
		// and exactly one World remains, so a swap replaces the world rather than adding one.
		runner.RunScript("press 2\nwait 2\nhold D\nwait 20");
		CartesianPlanet planet = Get<CartesianPlanet>("World");
		Assert.Equal(6, planet.estratos);
		Assert.Same(planet, cc.GetComponent<CartesianElement>().cartesianPlanet);
		Assert.True(Runner.Find("Char").transform.position.x > p.x + 1f);
		Assert.Equal(Get<PolarElement>("PolarChar").worldPosition, Runner.Find("PolarChar").transform.position);
		runner.RunScript("release D\npress 3\nwait 2");
		Assert.Equal(4, Get<CartesianPlanet>("World").estratos);
		Assert.Single(Engine.SceneObjects(), o => o.name == "World");
		// A tilt of 0.1 on the first axis sets xVelFactor to -1.
		runner.RunScript("tilt 0 0.1 0\nwait 1");
		Assert.Equal(-1f, cc.xVelFactor);
	}

	[Fact]
	public void PauseMenuChoicesResumeReplayAndOfferNextLevelOnlyWhenReached ()
	{
		Runner runner = TestHost.Start("Widgets");
		PlanetGameController game = Get<PlanetGameController>("Game");
		// Reused script that opens the pause menu: it pauses the controller, initialises the menu
		// and waits 2 frames.
		string open = "call Game PlanetGameController.onPause\ncall PauseMenu PauseMenu.init\nwait 2\n";
		// While level 0 is unreached, the click at 432 128 leaves the game paused. After
		// onLevelReached, the same click loads level index 1, whose planet has 5 estratos.
		GameDataModel.levels[0].isReached = false;
		runner.RunScript("call Game PlanetGameController.link\n" + open + "click 432 128\nwait 2");
		Assert.Equal(PlanetGameController.State.PAUSE, game.state);
		Assert.Equal(PauseMenu.StateType.ACTIVE, Get<PauseMenu>("PauseMenu").state);
		runner.RunScript("click 432 416\nwait 2");
		Assert.Equal(PlanetGameController.State.PLAYING, game.state);
		Assert.False(Runner.Find("PauseMenu").activeSelf);
		Assert.True(Runner.Find("JumpButton").activeSelf);
		runner.RunScript("wait 30\n" + open + "click 432 224\nwait 2");
		Assert.True(game.levelTime > 0.5f);
		GameDataModel.onLevelReached(0, 10f, 1);
		runner.RunScript(open + "click 432 128\nwait 2");
		Assert.Equal(1, game.currentLevelIdx);
		Assert.Equal(5, Get<CartesianPlanet>("World").estratos);
	}

	[Fact]
	public void LayoutFollowsTheScreen ()
	{
		Runner runner = TestHost.Start(null);
		Screen.width = 1024;
		Screen.height = 768;
		runner.Load("Widgets");
		runner.RunScript("wait 2");
		KGUI k = Get<KGUI>("MenuButton");
		// FloatNear compares element by element with a 0.01 tolerance.
		Assert.Equal(new[] { 102f, 76f, 68.27f }, new[] { k.xPos, k.yPos, k.realHeight }, new FloatNear());
		KGUI layout = Get<KGUITexture>("Layout");
		// 512 is half of the 1024 width and 102.4 is a tenth of it.
		Assert.Equal(512f - 102.4f, layout.xPos, 2);
		Assert.Equal(768f - 102.4f - 38f, layout.yPos, 2);
		Assert.Equal(21, Get<GUIText>("Label").fontSize);
		Animation anim = Get<Animation>("Anim");
		Assert.Equal(1f, anim["spin"].time);
		Assert.InRange(anim["RocketAnimation"].time, 0f, 2f);
		Assert.Equal(1.34f / 1.78f, Runner.Find("Aspect").transform.localScale.x, 4);
		// The plane's x scale is 5 times the screen aspect. At the Widgets test's default screen
		// it reads 7.5.
		Assert.Equal(5f * 1024f / 768f, Runner.Find("Plane").transform.localScale.x, 3);
	}

	/// <summary>
	/// GetHashCode returns 0 for every value, so Equals alone decides. Two values match when they
	/// differ by less than 0.01.
	/// </summary>
	class FloatNear : System.Collections.Generic.IEqualityComparer<float>
	{
		public bool Equals (float a, float b) { return System.Math.Abs(a - b) < 0.01f; }
		public int GetHashCode (float f) { return 0; }
	}

	[Fact]
	public void CharControllerGravityAndLiftCarrying ()
	{
		Runner runner = TestHost.Start("EarlyPrototypes");
		runner.RunScript("tilt 0 0 0\nwait 10");
		CharController cc = Get<CharController>("Char");
		Transform box = Runner.Find("Box").transform, lift = Runner.Find("Lift").transform;
		// Gravity is zero on the ground, half strength for the first frames of a jump, and full
		// strength by 20 frames in.
		Assert.Equal(Vector3.zero, cc.gravity);
		Assert.Same(lift, box.parent);
		runner.RunScript("press Space\nwait 5");
		Assert.Equal(cc.halfGravity, cc.gravity);
		runner.RunScript("wait 15");
		Assert.Equal(cc.originalGravity, cc.gravity);
		// Moving at speed -1, the lift ends near x = -18. The box is parented to the lift, so it
		// stays at the lift's x.
		runner.RunScript("wait 200");
		Assert.Equal(-1f, Get<CartesianMovement>("Lift").speed);
		Assert.True(lift.position.x <= -18f + 0.02f && lift.position.x > -20f);
		Assert.Equal(lift.position.x, box.position.x, 1);
		// Holding A for 30 frames detaches the box from the lift and leaves its v at -10.
		runner.RunScript("hold A\nwait 30\nrelease A");
		Assert.Null(box.parent);
		Assert.Equal(-10f, Get<CharControllerTest>("Box").v);
	}
}
