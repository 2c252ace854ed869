/*
 * Builds test scenes directly: each registered callback creates objects, adds components and links
 * them through fields set in setup lambdas. Widgets puts many interactive pieces side by side,
 * plus a disabled PlanetGameController fed with some of them. SeedAndPlant sets up a seed, its
 * trigger, a hidden plant and a body with a starting velocity. EarlyPrototypes connects a flat
 * world, a physical character, its polar counterpart and the tile managers. World builds the flat
 * ground that scene and the three numbered levels use; the levels differ only in strata and ground
 * height.
 */
using UnityEngine;

/// <summary>
/// Scenes of the prototypes and of the widgets no other scene holds: "Widgets", "SeedAndPlant",
/// "EarlyPrototypes" and the three levels its keys load.
/// </summary>
public static class PrototypeScenes
{
	public static void Register ()
	{
		Engine.RegisterScene("Widgets", Widgets);
		Engine.RegisterScene("SeedAndPlant", SeedAndPlant);
		Engine.RegisterScene("EarlyPrototypes", EarlyPrototypes);
		// Each numbered level is a bare World with strata 5, 6 and 4 and ground tops at 1, 2 and
		// 0.5.
		Engine.RegisterScene("CartesianPlanetLvl_01", () => World(5, 1f));
		Engine.RegisterScene("CartesianPlanetLvl_02", () => World(6, 2f));
		Engine.RegisterScene("CartesianPlanetLvl_TEST", () => World(4, 0.5f));
	}

	/// <summary>
	/// A rendered object at (x, y). The w by h box is added only when w is positive, so the default
	/// 0 gives a shape without one.
	/// </summary>
	static GameObject Shape (string name, float x, float y, float w = 0f, float h = 0f, Transform parent = null)
	{
		GameObject go = Build.Obj(name, parent, x, y);
		Build.Renderer(go);
		if (w > 0f) Build.Box(go, w, h);
		return go;
	}

	/// <summary>
	/// The 96 by 64 KGUI rectangle at (x, y) does the placing; the object stays at the parent's
	/// origin.
	/// </summary>
	static GUIMenuButton Button (string name, Transform parent, int x, int y)
	{
		GameObject go = Build.Obj(name, parent);
		KGUI k = Build.Add<KGUI>(go, g => { g.X = x; g.Y = y; g.width = 96; g.height = 64; });
		return Build.Add<GUIMenuButton>(go, b => b.kGUIRect = k);
	}

	static void Widgets ()
	{
		Camera cam = Build.Camera("MainCamera", 5f);
		Camera gui = Build.Camera("GUICamera", 1f, false);
		GameObject world = Build.Obj("World");
		// The flat planet is created inside the WorldController setup. Its round view is built 50
		// units below by PlayScenes.Round.
		WorldController wc = Build.Add<WorldController>(world, w => w.cartesianPlanet = Build.Add<CartesianPlanet>(Build.Obj("Flat", world.transform)));
		wc.polarPlanet = PlayScenes.Round("Round", world.transform, wc.cartesianPlanet, -50f);
		Build.Add<LookAt>(cam.gameObject, l => l.target = Build.Obj("Top", null, 0f, 5f));

		GameObject box = Shape("Box", 2f, 2f);
		Build.Add<ActionChangeColor>(Build.Obj("Recolor", box.transform), a => { a.target = box; a.color = Color.red; });
		// The bounds are centred on the box's (2, 2) position: 2 by 2 in x and y and 100 deep in
		// z.
		Build.Add<TouchableBox>(box, t => { t.bound = new Bounds(new Vector3(2f, 2f, 0f), new Vector3(2f, 2f, 100f)); t.chivato = Build.Add<TextMesh>(box); });
		GameObject button = Shape("Button", -4f, 2f, 2f, 1f);
		Build.Sound(button, "Click");
		var tex = Build.Add<UITexture>(Build.Obj("Tex"), u => u.material = Build.Mat("On"));
		// The toggle switches tex between its starting On material and Off.
		Build.Add<ActionToggleMaterial>(Build.Obj("Toggle", button.transform), a => { a.target = tex; a.mat1 = tex.material; a.mat2 = Build.Mat("Off"); });
		Build.Add<GUIButton>(button);
		GameObject anim = Build.Obj("Anim");
		// Two named clips with lengths 4 and 2; AnimationOffset targets spin with 0.25.
		Build.Add<Animation>(anim, a => { a.clipNames = new[] { "spin", "RocketAnimation" }; a.clipLengths = new[] { 4f, 2f }; });
		Build.Add<AnimationOffset>(anim, a => { a.animationName = "spin"; a.offset = 0.25f; });
		Build.Add<AnimationRandomOffset>(anim);
		GameObject simple = Shape("Simple", -4f, 0f, 2f, 1f);
		Build.Add<ActionPlayAnim>(Build.Obj("Play", simple.transform), a => { a.target = anim; a.animationName = "spin"; });
		Build.Add<GUIButtonSimple>(simple);
		GameObject touch = Shape("Touch", -4f, -2f, 2f, 1f);
		Build.Add<Console>(Build.Obj("Console"), c => Build.Add<GUIText>(c.gameObject));
		Build.Add<ActionConsoleLog>(Build.Obj("Log", touch.transform), a => a.msg = "touched");
		TouchFeedback feedback = Build.Add<TouchFeedback>(Shape("Feedback", 0f, -4f));
		Build.Add<ActionShowTouchFeedback>(Build.Obj("Flash", touch.transform), a => a.touchFeedback = feedback);
		Build.Add<TouchableSimple>(touch);
		GameObject mover = Shape("Mover", 5f, 0f, 1f, 1f);
		Build.Add<MoveCamera>(Build.Obj("Move", mover.transform), m => { m.runningTime = 1f; m.velocity = 0.02f; });
		Build.Add<TouchableSimple>(mover);
		Build.Add<KGUIButton>(Shape("KButton", 4f, -2f, 1f, 1f), k => { k.normalImage = new Texture2D(1, 1); k.activeImage = new Texture2D(1, 1); });
		Build.Add<FadeObject>(Shape("Fade", 2f, -4f));
		Build.Add<KGUITexture>(Build.Obj("Layout"), k => { k.width = 192; k.height = 96; k.Y = 5; k.HorizontalOrigin = KGUI.HorizontalAlignment.CENTERED; k.verticalOrigin = KGUI.VerticalAlignment.BOTTOM; });
		GameObject label = Build.Obj("Label");
		Build.Add<GUIText>(label, t => t.fontSize = 20);
		Build.Add<KGUIText>(label);
		Build.Add<AutoSetGUI>(Build.Obj("Corner", gui.transform), a => { a.alignement = AutoSetGUI.Alignement.UpperRight; a.xOffset = 0.1f; a.yOffset = 0.1f; });
		Build.Add<AutoScreenAspectAdjust>(Build.Obj("Aspect"), a => a.sourceAspect = AutoScreenAspectAdjust.Aspect.ASPECT_16_9);
		Build.Add<AutoFitPlaneCamera>(Build.Obj("Plane"));
		GameObject fx = Build.Obj("FX");
		Build.Add<AudioFX>(Build.Obj("Jump", fx.transform), a => a.fx = Build.Sound(a.gameObject, "Jump"));
		// The tester refers to the controller on FX, which holds the Jump effect, by audioKey Jump
		// with pitch 1.5.
		Build.Add<AudioFXTester>(Build.Obj("Tester"), t => { t.k = KeyCode.J; t.audioFXController = Build.Add<AudioFXController>(fx); t.audioKey = "Jump"; t.pitch = 1.5f; });
		Build.Add<TimeOutDestroy>(Build.Obj("Spark"), t => t.timeToDestroy = 1f);

		GameObject menu = Build.Obj("Menu");
		// The button's Log child writes "menu button".
		Build.Add<ActionConsoleLog>(Build.Obj("Log", Button("MenuButton", menu.transform, 10, 10).transform), a => a.msg = "menu button");
		GUIMenu guiMenu = Build.Add<GUIMenu>(menu);
		GameObject jump = Build.Obj("JumpButton"), hero = Build.Obj("Hero"), game = Build.Obj("Game");
		// Hero starts inactive, so its rigidbody does not simulate until it is activated.
		hero.active = false;
		Build.Add<Rigidbody>(hero);
		GameObject pause = Build.Obj("PauseMenu"), fruits = Build.Obj("FruitContainer", pause.transform);
		Build.Add<PauseMenu>(pause, m => {
			m.jumpButton = jump;
			m.background = Build.Obj("Background", pause.transform);
			m.fruitContainer = fruits;
			m.currentLevel = Build.Obj("CurrentLevel", pause.transform);
			Build.Add<GUIText>(m.currentLevel);
			m.fruits = new[] { Build.Add<KGUITexture>(Build.Obj("Fruit1", fruits.transform)), Build.Add<KGUITexture>(Build.Obj("Fruit2", fruits.transform)) };
			m.fruitTexture = new Texture2D(1, 1) { name = "Fruit" };
			// The four pause buttons sit at KGUI x 40 and y 30, 45, 60 and 75.
			m.buttonResume = Button("Resume", pause.transform, 40, 30);
			m.buttonBackToMenu = Button("BackToMenu", pause.transform, 40, 45);
			m.buttonReplay = Button("Replay", pause.transform, 40, 60);
			m.buttonNextLevel = Button("NextLevel", pause.transform, 40, 75);
		});
		// The pause menu starts inactive, children included.
		pause.SetActiveRecursively(false);
		Build.Add<PlanetGameController>(game, g => {
			// The controller is disabled during setup, so its per-frame updates do not run while
			// the rest is wired.
			g.enabled = false;
			g.atlas = Build.Mat("Atlas");
			g.GUICamera = gui;
			g.worldController = wc;
			// pauseMenu takes the GUIMenu on Menu, not the PauseMenu object.
			g.pauseMenu = guiMenu;
			g.fruitController = Build.Add<FruitController>(Build.Obj("Fruits", game.transform));
			g.ingameFruits = Build.Add<IngameFruits>(Build.Obj("IngameFruits", game.transform), f => f.fruits = new[] { Shape("Slot", 0f, 4f, 0f, 0f, f.transform) });
			g.cartesianChar = Build.Add<CartesianElementChar>(hero);
			g.jumpButton = jump;
			g.pause = Build.Obj("Pause");
			g.replay = Build.Obj("Replay");
			g.loadingPlane = Build.Obj("Loading");
			// The level list holds this scene and the first numbered level.
			g.levelNameList = new[] { "Widgets", "CartesianPlanetLvl_01" };
		});
	}

	static void SeedAndPlant ()
	{
		Build.Camera("MainCamera", 5f);
		GameObject seed = Build.Obj("Seed", null, 4f);
		Build.Add<Seed>(seed);
		GameObject trigger = Build.Obj("SeedTrigger", seed.transform);
		// Four inactive ticks at x 0.3 to 1.2, one unit up, under the trigger.
		for (int i = 1; i <= 4; i++) Build.Obj("Tick" + i, trigger.transform, i * 0.3f, 1f).active = false;
		Build.Box(trigger, 1f, 1f, true);
		Build.Add<SeedTrigger>(trigger);
		Shape("SeedGraphic", 0f, 0f, 0f, 0f, seed.transform);
		GameObject plant = Build.Obj("Plant", seed.transform);
		Build.Add<Plant>(plant);
		Shape("Leaf", 0f, 1f, 0f, 0f, plant.transform);
		// The plant and its leaf start hidden.
		plant.SetActiveRecursively(false);
		GameObject group = Build.Obj("SeedGroup", null, 1f);
		Build.Box(group, 1f, 1f, true);
		Build.Add<SeedGroup>(group, g => g.fruitController = Build.Add<FruitController>(Build.Obj("Fruits")));
		GameObject ch = Shape("Char", -2f, 0f, 0.5f, 0.5f);
		ch.layer = 9;
		// The char starts 2 left of the origin with a velocity of 1 along x.
		Build.Add<Rigidbody>(ch, r => r.velocity = new Vector3(1f, 0f, 0f));
	}

	static CartesianPlanet World (int strata, float top)
	{
		GameObject w = Build.Obj("World");
		// The ground is a 24.8 by 1 box centred at x 12.4, so it spans 0 to 24.8 with its top at y
		// = top. That is the same width PlayPieces wraps to.
		GameObject ground = Build.Obj("Ground", w.transform, 12.4f, top - 0.5f);
		ground.layer = 8;
		Build.Box(ground, 24.8f, 1f);
		return Build.Add<CartesianPlanet>(w, p => p.estratos = strata);
	}

	static void EarlyPrototypes ()
	{
		GameObject controller = Build.Obj("Controller");
		Build.Camera("MainCamera", 8f);
		CartesianPlanet flat = World(5, 1f);
		// World(5, 1) matches CartesianPlanetLvl_01, so the char at y 1.5 starts half a unit above
		// the ground top.
		GameObject ch = Build.Obj("Char", null, 2f, 1.5f), body = Build.Obj("Body", ch.transform);
		Build.Add<Rigidbody>(ch);
		Build.Add<CapsuleCollider>(ch);
		CartesianElement ce = Build.Add<CartesianElementSimple>(ch, e => e.cartesianPlanet = flat);
		Build.Add<Animation>(body, a => { a.clipNames = new[] { "run", "jump", "sing" }; a.clipLengths = new[] { 1f, 1f, 1f }; });
		CharController cc = Build.Add<CharController>(ch, c => { c.gravity = new Vector3(0f, -20f, 0f); c.animationRoot = body; c.chivato = Build.Add<GUIText>(Build.Obj("Chivato")); });
		PolarPlanet polar = Build.Add<PolarPlanet>(Build.Obj("Round", null, 40f), p => p.cartesianPlanet = flat);
		GameObject root = Build.Obj("PolarRoot");
		// PolarChar sits under PolarRoot, the root that the compute component is given.
		PolarElement pc = Build.Add<PolarElement>(Build.Obj("PolarChar", root.transform), p => p.polarPlanet = polar);
		var compute = Build.Add<ComputePolarPositionsEditor>(Build.Obj("Computer"), c => c.root = root);
		Build.Add<CartesianPlanetController>(controller, c => { c.charController = cc; c.cartesianChar = ce; c.polarChar = pc; c.computePolarPositions = compute; c.world = flat.gameObject; });
		Build.Add<Follow>(Build.Obj("Follower"), f => { f.target = pc.gameObject; f.smooth = 2f; });
		GameObject eyes = Build.Obj("Eyes");
		Build.Obj("Eye1", eyes.transform);
		Build.Obj("Eye2", eyes.transform);
		Build.Add<Eyes>(eyes);
		GameObject sprites = Build.Obj("Sprites");
		// Three sprites, each 4 by 2 with 8 frames; only run loops.
		foreach (string n in new[] { "run", "jump", "fall" }) Build.Add<AnimatedSprite>(Shape(n, 0f, 0f, 0f, 0f, sprites.transform), s => { s.columns = 4; s.rows = 2; s.frames = 8; s.loop = n == "run"; });
		Build.Add<AnimationController>(sprites);
		GameObject tiles = Build.Obj("FlatTiles");
		Build.Obj("Tile1", tiles.transform);
		Build.Obj("Tile2", tiles.transform, 9f);
		Build.Add<PlanetManager>(Build.Obj("Manager"), m => { m.radius = 5f; m.cartesianTileManager = Build.Add<CartesianTileManager>(tiles); m.polarTileManager = Build.Add<PolarTileManager>(Build.Obj("RoundTiles")); m.cartesianChar = ch; m.physicChar = Build.Obj("Physic"); });
		Build.Add<CartesianMovement>(Shape("Lift", -20f, 0f, 2f, 0.5f), m => { m.HHalfMovement = 2f; m.speed = 1f; });
		// The box is at the lift's x. Its 0.5-high box reaches down to 0.24, against the lift's
		// top at 0.25.
		GameObject box = Shape("Box", -20f, 0.49f, 0.5f, 0.5f);
		Build.Add<Rigidbody>(box);
		Build.Add<CharControllerTest>(box);
	}
}
