/*
 * Registers the polar prefabs, PlayPieces' prefabs, the gameplay controller scene and one scene
 * per level; each level scene is built from its index when it loads. Play connects one
 * PlanetGameController to everything it drives: the character and its followers, audio, particle
 * effects, timelines, a world camera, and a GUI camera with its buttons and menus. Level lays
 * ground tiles, a start point, fruits, a ship and camera limiters on a flat planet. It then hands
 * the planet to PlayPieces, builds the planet's round view with Round and ties both together with
 * a WorldController. Register must run first, because Play reads the prefab fields it fills.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The play scene (PlanetGameController with its menus, char, camera and timelines), the thirty level
/// scenes it adds (a flat planet of ground tiles with fruits and a ship, and its round view) and the
/// polar prefabs of fruit, ship and platforms.
/// </summary>
public static class PlayScenes
{
	/// <summary>
	/// Filled by Register and passed to the prefab controller each time Play builds.
	/// </summary>
	static GameObject polarFruit, polarShip, polarCloud, polarStructure;

	public static void Register ()
	{
		const string P = PrefabContainer.POLAR_PREFAB_PATH;
		polarFruit = Build.Prefab(P, "PolarFruit", go => {
			Build.Renderer(go);
			Build.Add<PolarFruit>(go, f => f.lines = Build.Obj("Lines", go.transform));
		});
		polarShip = Build.Prefab(P, "PolarShip", go => {
			Build.Renderer(go);
			Build.Add<PolarShip>(go, s => { s.shipAnimation = Build.Add<Animation>(go); s.rocketsRoot = Build.Obj("Rockets", go.transform); });
		});
		polarCloud = Build.Prefab(P, "PolarCloud", go => { Build.Renderer(go); Build.Add<PolarPlatform>(go); });
		polarStructure = Build.Prefab(P, "PolarStructure", go => { Build.Renderer(go); Build.Add<PolarPlatform>(go); });
		PlayPieces.RegisterPrefabs();
		Engine.RegisterScene("CartesianPlanetController", Play);
		for (int i = 0; i < GameDataModel.NUM_LEVELS; i++) {
			// n copies i so that each callback keeps its own level index. Level n gets 1 + n % 3
			// fruits, requires max(1, fruits - n / 20) and starts at tile 100 - (n % 4) * 6. For n
			// = 25 that gives 2 fruits, 1 required and start 94.
			int n = i;
			Engine.RegisterScene(LevelName(n), () => Level(n, 1 + n % 3, System.Math.Max(1, 1 + n % 3 - n / 20), 100 - n % 4 * 6));
		}
	}

	/// <summary>
	/// Converts a zero-based index into the one-based scene name: 0 gives Level1, matching
	/// MenuScenes.LevelNames.
	/// </summary>
	public static string LevelName (int i) { return "Level" + (i + 1); }

	/// <summary>
	/// Position defaults to the parent's origin. Unlike PlayPieces.E, x is not wrapped.
	/// </summary>
	static T E<T> (string name, Transform parent, float x = 0f, float y = 0f, System.Action<T> set = null) where T : Component
	{
		return Build.Add(Build.Obj(name, parent, x, y), set);
	}

	/// <summary>A GUI-layer object with a blank renderer.</summary>
	static GameObject Gui (string name, Transform parent, float x = 0f, float y = 0f)
	{
		GameObject go = Build.Obj(name, parent, x, y);
		go.layer = LayerMask.NameToLayer("GUI");
		Build.Renderer(go);
		return go;
	}

	static GameObject Button<T> (string name, Transform parent, float x, float y) where T : Action
	{
		// In-game buttons use a 0.3 by 0.3 box and hover-release handling on the GUI layer.
		GameObject go = Gui(name, parent, x, y);
		Build.Box(go, 0.3f, 0.3f);
		Build.Add<T>(go);
		Build.Add<GUIButtonHoverRelease>(go);
		return go;
	}

	static GameObject MenuButton<T> (string name, Transform parent, int x, int y) where T : Action
	{
		// KGUI places these as a centred 160 by 80 rectangle at (x, y), so the object itself is
		// left at the parent's origin.
		GameObject go = Gui(name, parent);
		Build.Add<T>(go);
		Build.Add<GUIMenuButton>(go, b => b.kGUIRect = Build.Add<KGUI>(go, k => { k.width = 160; k.height = 80; k.X = x; k.Y = y;
			k.HorizontalOrigin = KGUI.HorizontalAlignment.CENTERED; k.verticalOrigin = KGUI.VerticalAlignment.CENTERED; }));
		return go;
	}

	static GameObject[] Icons (string name, Transform parent, float y)
	{
		var icons = new GameObject[3];
		// Three icons at x -0.3, 0 and 0.3, named name1 to name3.
		for (int i = 0; i < 3; i++) icons[i] = Gui(name + (i + 1), parent, -0.3f + 0.3f * i, y);
		return icons;
	}

	static TimelineController Timeline<T> (string name, Transform parent, float time) where T : Action
	{
		// The action sits on its own trigger object, and the ActionTrigger there is the timeline's
		// only entry, fired at the given time. Actions added later to actionTriggers[0].gameObject
		// land on that same object.
		GameObject trigger = Build.Obj(name + "Trigger", parent);
		Build.Add<T>(trigger);
		return E<TimelineController>(name, parent, 0f, 0f, t => { t.actionTriggers = new[] { Build.Add<ActionTrigger>(trigger) }; t.times = new[] { time }; });
	}

	static void Play ()
	{
		GameObject root = Build.Obj("PlanetGameController");
		Transform r = root.transform;
		var game = Build.Add<PlanetGameController>(root);
		game.atlas = Build.Mat("Atlas");
		game.levelNameList = new string[GameDataModel.NUM_LEVELS];
		// Entry i is LevelName(i), so the list lines up with the registered level scenes.
		for (int i = 0; i < GameDataModel.NUM_LEVELS; i++) game.levelNameList[i] = LevelName(i);

		var ch = E<CartesianElementChar>("CartesianChar", r, 0f, 0f, c => {
			// The character is on the Character layer and has a trigger capsule with
			// COLLIDER_RADIUS and height 1. It also gets an animation root with five named clips
			// and a trail child for run feedback.
			c.gameObject.layer = LayerMask.NameToLayer("Character");
			Build.Add<Rigidbody>(c.gameObject);
			Build.Add<CapsuleCollider>(c.gameObject, k => { k.radius = CartesianElementChar.COLLIDER_RADIUS; k.height = 1f; k.isTrigger = true; });
			c.animationRoot = Build.Obj("AnimationRoot", c.transform);
			Animation anim = Build.Add<Animation>(c.animationRoot);
			foreach (string clip in new[] { "run", "jump", "sing", "fall", "land" }) anim.AddClip(clip, 0.5f);
			c.animationController = Build.Add<AnimationController>(c.animationRoot, a => a.charAnimation = anim);
			c.runFeedback = Build.Obj("RunFeedback", c.transform);
			Build.Add<TrailRenderer>(c.runFeedback);
			c.trailController = Build.Add<TrailController>(c.runFeedback);
		});
		game.cartesianChar = ch;
		// The polar and cartesian characters are linked both ways: ch.polarElementChar points
		// here, and cartesianElement points back to ch.
		game.polarChar = ch.polarElementChar = E<PolarElementChar>("PolarChar", r, 0f, 0f, p => { Build.Renderer(p.gameObject); p.cartesianElement = ch; });
		game.cartesianFollower = E<CartesianFollower>("CartesianFollower", r, 0f, 0f, f => f.cartesianElement = ch);
		// The polar follower tracks the cartesian follower rather than the character, and the main
		// camera looks at the polar follower. The camera therefore reaches the character through
		// both followers.
		game.polarFollower = E<PolarFollower>("PolarFollower", r, 0f, 0f, f => f.cartesianElement = game.cartesianFollower);
		game.fruitController = E<FruitController>("FruitController", r);
		game.prefabContainer = E<PrefabContainer>("PrefabContainer", r);
		E<PolarParallax>("PolarParallax", r, 0f, 0f, x => x.distance = 0.5f);
		game.prefabController = E<PrefabController>("PrefabController", r, 0f, 0f, p => {
			// The polar platform prefab is the PolarStructure one. The cartesian cloud comes from
			// PlayPieces.RegisterPrefabs, which Register called first.
			p.polarFruitPrefab = polarFruit; p.polarShipPrefab = polarShip; p.polarPlatformPrefab = polarStructure;
			p.polarCloudPrefab = polarCloud; p.cartesianCloudPrefab = PlayPieces.cloud;
		});

		game.audioFXController = E<AudioFXController>("AudioFXController", r);
		// Each effect object and its sound share the listed name.
		foreach (string fx in new[] { "Jump", "Voice", "DoubleJump", "Land", "CatchFruit", "DeliverFruit", "TakeOff", "Spring", "VictoryFruit1", "VictoryFruit2", "VictoryFruit3", "Death_Enemy", "Death_Fall" })
			Build.Add<AudioFX>(Build.Obj(fx, game.audioFXController.transform), a => a.fx = Build.Sound(a.gameObject, fx));
		// The list is created during setup so the loop below can add a ParticleSystem child for
		// each named effect.
		game.visualFXController = E<VisualFXControllerPlanets>("VisualFXController", r, 0f, 0f, v => v.fxs = new List<ParticleSystem>());
		foreach (string fx in new[] { "Jump", "DoubleJump", "Fall", "CatchFruit", "FruitsToShip" })
			game.visualFXController.fxs.Add(E<ParticleSystem>(fx, game.visualFXController.transform));
		game.winSequence = E<WinSequence>("WinSequence", r, 0f, 0f, w => {
			w.deliverFruitTime = 0.4f; w.getToShipTime = 0.5f; w.takeOffTime = 1f; w.takeOffVelocity = 3f;
			w.fruit = Gui("DeliveredFruit", w.transform);
			// Gui put the fruit on the GUI layer. Layer 0 moves it back to the default layer, so
			// the GUI camera, which culls to the GUI layer alone, leaves it out.
			w.fruit.layer = 0;
			w.takeOff = E<ParticleSystem>("TakeOff", w.transform);
		});
		// The loading timeline fires at 0.5. Its trigger object also carries the unlock and
		// set-current-level actions, so all three share that one trigger. The victory timeline
		// fires at 2.5.
		game.timeLineLoading = Timeline<ActionOnPlay>("LoadingTimeline", r, 0.5f);
		Build.Add<ActionUnlockLevel>(game.timeLineLoading.actionTriggers[0].gameObject);
		Build.Add<ActionSetCurrentLevel>(game.timeLineLoading.actionTriggers[0].gameObject);
		game.timeLineVictoryScreen = Timeline<ActionDisplayVictoryScreen>("VictoryTimeline", r, 2.5f);

		Camera main = Build.Camera("MainCamera", 4f, true, -10f, r);
		Build.Box(main.gameObject, 1f, 1f);
		game.cameraLookAt = Build.Add<LookAt>(main.gameObject, l => { l.target = game.polarFollower.gameObject; l.autoFitCamera = Build.Add<AutoFitCamera>(main.gameObject); });

		game.GUICamera = Build.Camera("GUICamera", 1f, false, -10f, r);
		// The GUI camera renders only the GUI layer, has depth 1 and sits at y -50. Everything
		// parented to it below is placed relative to that point.
		game.GUICamera.cullingMask = 1 << LayerMask.NameToLayer("GUI");
		game.GUICamera.depth = 1;
		Transform gui = game.GUICamera.transform;
		gui.position = new Vector3(0f, -50f, -10f);
		game.ingameFruits = E<IngameFruits>("IngameFruits", gui, -1.2f, 0.85f, f => {
			f.fruits = Icons("FruitIcon", f.transform, 0f); f.fruitTexture = new Texture2D(1, 1) { name = "Fruit" }; f.fruitBackgroundTexture = new Texture2D(1, 1) { name = "NoFruit" };
		});
		game.pause = Button<ActionPauseGame>("Pause", gui, 1.3f, 0.85f);
		game.replay = Button<ActionResetLevel>("Replay", gui, 1f, 0.85f);
		game.jumpButton = Button<ActionJump>("JumpButton", gui, 1.3f, -0.8f);
		// The jump action is given the character it acts on.
		game.jumpButton.GetComponent<ActionJump>().charController = ch;
		game.fadeFlash = E<FadeFlash>("FadeFlash", gui, 0f, 0f, f => f.plane = Gui("FadePlane", f.transform));
		game.loadingFadeOut = E<FadeFlash>("LoadingFadeOut", gui, 0f, 0f, f => f.plane = Gui("LoadingFadePlane", f.transform));
		game.loadingPlane = Gui("LoadingPlane", gui);
		game.loading = E<GUIMenuLoading>("Loading", game.loadingPlane.transform);
		game.deadCounter = E<CounterTrigger>("DeadCounter", gui, 0f, 0f, d => d.target = Gui("SkipLevelHint", d.transform));

		// The pause menu keeps the jump button. Next level is at KGUI (20, 20), resume at the
		// centre, and the back button at (0, -20) loads AdventureMenu.
		GUIMenuPause pause = E<GUIMenuPause>("PauseMenu", gui, 0f, 0f, m => {
			m.jumpButton = game.jumpButton;
			m.currentLevel = Build.Add<TextMesh>(Gui("PauseLevelText", m.transform, 0f, 0.5f));
			m.nextLevelButton = MenuButton<ActionLoadNextLevel>("PauseNextLevel", m.transform, 20, 20);
			MenuButton<ActionResumeGame>("Resume", m.transform, 0, 0);
			MenuButton<ActionLoadScene>("PauseBackToMenu", m.transform, 0, -20).GetComponent<ActionLoadScene>().levelName = "AdventureMenu";
		});
		game.pauseMenu = pause;
		game.fadeMenu = E<FadeMenu>("PauseFade", gui, 0f, 0f, f => f.plane = Gui("PauseFadePlane", f.transform));
		GUIMenuVictoryScreen victory = E<GUIMenuVictoryScreen>("VictoryScreen", gui, 0f, 0f, v => {
			v.background = Gui("VictoryBackground", v.transform);
			v.victoryText = Build.Add<TextMesh>(Gui("VictoryText", v.transform, 0f, 0.5f));
			v.fruits = Icons("VictoryFruitIcon", v.transform, 0.2f);
			v.fruitTexture = new Texture2D(1, 1) { name = "Fruit" };
			v.noFruitTexture = new Texture2D(1, 1) { name = "NoFruit" };
			v.nextLevelButton = MenuButton<ActionLoadNextLevel>("VictoryNextLevel", v.transform, 20, 20);
			// The victory screen's next-level button also hides that screen.
			Build.Add<ActionHideGUIMenu>(v.nextLevelButton, a => a.guiMenu = v);
			MenuButton<ActionLoadLevel>("VictoryReplay", v.transform, -20, 20);
		});
		game.victoryScreen = victory;
		// The victory screen starts inactive, children included.
		victory.gameObject.SetActiveRecursively(false);
	}

	/// <summary>The round view of a flat planet, with its tile map and the sky, disc and core it builds.</summary>
	public static PolarPlanet Round (string name, Transform parent, CartesianPlanet cp, float y = 0f)
	{
		var pp = E<PolarPlanet>(name, parent, 0f, y, x => x.cartesianPlanet = cp);
		// The tile map and its TileController sit on the polar planet object, and the flat planet
		// is given that map as cp.tileMap.
		cp.tileMap = Build.Add<TileMap>(pp.gameObject, t => { t.cartesianPlanet = cp; t.tileController = Build.Add<TileController>(pp.gameObject); });
		pp.skyObj = Build.Renderer(Build.Obj("Sky", pp.transform)).gameObject;
		pp.discObj = Build.Renderer(Build.Obj("Disc", pp.transform)).gameObject;
		pp.core = Build.Renderer(Build.Obj("Core", pp.transform)).gameObject;
		return pp;
	}

	/// <summary>
	/// One level: a ring of ground tiles with a raised step, the start point at tile start, fruits
	/// every ten tiles to its left, the ship past them; then the level's pieces (PlayPieces).
	/// </summary>
	static void Level (int idx, int fruits, int required, int start)
	{
		GameObject world = Build.Obj(LevelName(idx));
		// The flat planet is placed at x 50 under the level root.
		var cp = E<CartesianPlanet>("CartesianPlanet", world.transform, 50f);
		Transform p = cp.transform;
		// ground is the top of the base tile row, one tile height above groundRadius.
		float w = cp.tileWidth, h = cp.tileHeight, ground = cp.groundRadius + h;
		for (int i = 0; i < cp.cols; i++)
			for (int j = 0; j < (i >= start + 20 && i < start + 26 ? 2 : 1); j++)
				E<CartesianElementCollider>("Tile" + i + "_" + j, p, (i + 0.5f) * w, cp.groundRadius + (j + 0.5f) * h, c => {
					c.gameObject.layer = LayerMask.NameToLayer("Colliders");
					// The base row is TILE_10 and the raised row is TILE_20.
					c.tileType = j == 0 ? TileController.TileType.TILE_10 : TileController.TileType.TILE_20;
					Build.Box(c.gameObject, w, h);
				});
		// PlayPieces.AddTo later reads this start point's x as its anchor.
		E<CartesianElementStartPoint>("StartPoint", p, start * w, ground + 0.5f);
		// tile steps 10 columns left for each fruit, adding cols before % so it wraps instead of
		// going negative. With start 100 and cols above 100, the fruits land on tiles 90, 80 and
		// 70, alternately 0.5 and 1.1 above ground.
		int tile = start;
		for (int k = 0; k < fruits; k++)
			E<CartesianFruit>("CartesianFruit" + k, p, (tile = (tile + cp.cols - 10) % cp.cols) * w, ground + 0.5f + k % 2 * 0.6f, f => Build.Box(f.gameObject, 0.3f, 0.3f, true));
		// The ship goes 16 columns left of the last fruit: 70 - 16 = 54 with the numbers above.
		E<CartesianShip>("CartesianShip", p, (tile + cp.cols - 16) % cp.cols * w, ground + 0.5f, s => Build.Box(s.gameObject, 0.4f, 1f, true));
		cp.cartesianConstrainer = E<CartesianConstrainer>("CartesianConstrainer", p);
		// Both limiters sit at x -X_MARGIN, unwrapped: MIN at y 0 and MAX at skyRadius +
		// cameraVerticalSize. Each points to the other.
		var min = E<CartesianCameraLimiter>("MinLimiter", cp.cartesianConstrainer.transform, -CartesianCameraLimiter.X_MARGIN, 0f, l => l.type = CartesianCameraLimiter.Type.MIN);
		var max = E<CartesianCameraLimiter>("MaxLimiter", cp.cartesianConstrainer.transform, -CartesianCameraLimiter.X_MARGIN, cp.skyRadius + cp.cameraVerticalSize);
		min.other = max; max.other = min;
		cp.cartesianConstrainer.minCartesianCameraLimiter = min;
		cp.cartesianConstrainer.maxCartesianCameraLimiter = max;
		// This runs after the start point exists, because AddTo finds it with
		// GetComponentInChildren. The tiles it comes after are on the Colliders layer that Ground
		// tests.
		PlayPieces.AddTo(p, idx);

		PolarPlanet pp = Round("PolarPlanet", world.transform, cp);
		E<WorldColorContainer>("WorldColorContainer", world.transform, 0f, 0f, c => {
			c.skyColors = new[] { Color.cyan, Color.blue, Color.white };
			c.planetColors = new[] { Color.green, Color.red, Color.grey, Color.yellow, Color.white };
		});
		// requiredFruits comes from the registration formula, which never exceeds the fruits
		// placed, since fruits is at least 1.
		Build.Add<WorldController>(world, wc => { wc.cartesianPlanet = cp; wc.polarPlanet = pp; wc.requiredFruits = required; });
	}
}
