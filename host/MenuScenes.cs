/*
 * Builds the menu-side scenes as registered callbacks: splash, loader, bridge, the level-select
 * adventure menu and a sound test. It also builds an ad page prefab that the menu's level
 * controller receives. Register creates that prefab and stores it in a static field before it
 * registers any scene, and AdventureMenu reads that field. Loader forwards to Splash and Splash
 * hands on to AdventureMenu. The menu and the sound test link to each other by scene name. Two
 * shared helpers build a touch button with a 2 by 2 box and the audio-effects switch that both
 * screens show.
 */
using System.Linq;
using UnityEngine;

public static class MenuScenes
{
	/// <summary>
	/// There is one name per level, from Level1 up to Level followed by GameDataModel.NUM_LEVELS.
	/// The index into this array is the zero-based id that AdventureMenu gives each Level
	/// component.
	/// </summary>
	public static readonly string[] LevelNames = Enumerable.Range(1, GameDataModel.NUM_LEVELS).Select(i => "Level" + i).ToArray();
	/// <summary>
	/// Assigned at the start of Register, before AdventureMenu is registered, so the menu builder
	/// always finds it set.
	/// </summary>
	static GameObject adPage;

	public static void Register ()
	{
		adPage = Build.Prefab("Menu", "AdPage", go => {
			Build.Renderer(go);
			GameObject more = Button<GUIButtonSimple>("MoreGames", 0f, -4f, go.transform);
			Build.Add<ActionOpenURL>(more, a => a.URL = "http://example.com/more-games");
		});
		// The splash loads once a run, so the music controllers it holds, kept across loads, are the only ones.
		Engine.RegisterScene("Splash", () => {
			Build.Camera("Camera", 10f);
			GameObject musics = Build.Obj("MusicController");
			// Each track name gets its own child object carrying a sound built from that name. The
			// resulting sources reach the controller in the listed order.
			Build.Add<MusicController>(musics, m => m.musics = new[] { "Track1", "Track2", "Track3" }.Select(n => Build.Sound(Build.Obj(n, musics.transform), n, 120f, true)).ToArray());
			GameObject music = Build.Obj("IngameMusicController");
			Build.Add<IngameMusicController>(music, m => {
				m.introAudio = Build.Sound(Build.Obj("Intro", music.transform), "Intro", 2f);
				m.inGameAudio = Build.Sound(Build.Obj("InGame", music.transform), "InGame", 60f, true);
				m.introDuration = 2f;
			});
			Build.Renderer(Build.Obj("SplashArt", null, 0f, 0f, 1f));
			Build.Add<FlurryController>(Build.Obj("FlurryController"), f => f.apiKey_fullVersion = "FULL_KEY");
			// AutoDelayLoadScene is given a 2 delay and the AdventureMenu name. This is the last
			// step of the Loader to Splash to menu chain.
			Build.Add<AutoDelayLoadScene>(Build.Obj("AutoDelayLoadScene"), a => { a.delay = 2f; a.levelName = "AdventureMenu"; });
		});
		Engine.RegisterScene("Loader", () => Build.Add<AutoLoadScene>(Build.Obj("AutoLoadScene"), a => a.levelName = "Splash"));
		Engine.RegisterScene("Bridge", () => {
			Build.Camera("Camera", 10f);
			Build.Renderer(Build.Obj("Loading", null, 0f, 0f, 1f));
			Build.Add<AutoBridgeScene>(Build.Obj("Bridge"));
		});
		Engine.RegisterScene("AdventureMenu", AdventureMenu);
		Engine.RegisterScene("SoundTest", SoundTest);
	}

	/// <summary>
	/// Shared button shape: a renderer, a 2 by 2 box and the touch component T at (x, y). The
	/// button goes under parent, or at the root when parent is null.
	/// </summary>
	static GameObject Button<T> (string name, float x, float y, Transform parent = null) where T : Touchable
	{
		GameObject go = Build.Obj(name, parent, x, y);
		Build.Renderer(go);
		Build.Box(go, 2f, 2f);
		Build.Add<T>(go);
		return go;
	}

	/// <summary>
	/// Built in both AdventureMenu and SoundTest. The toggle script takes the same on and off
	/// materials as the switch view, so the two show matching images.
	/// </summary>
	static void AudioFXSwitch ()
	{
		GameObject fx = Button<GUIButtonSimple>("AudioFXSwitch", -9f, 8f);
		var fxView = Build.Add<InputSwitchViewAudioFX>(fx, v => { v.onMaterial = Build.Mat("AudioFXOn"); v.offMaterial = Build.Mat("AudioFXOff"); });
		Build.Add<ActionSwitchAudioFX>(fx, a => a.inputSwitchView = fxView);
		Build.Add<GUIButtonToggleSoundScript>(fx, t => { t.go = Build.Add<UITexture>(fx); t.material1 = fxView.onMaterial; t.material2 = fxView.offMaterial; });
	}

	static void AdventureMenu ()
	{
		Build.Camera("Camera", 10f);
		Material noFruit = Build.Mat("NoFruit"), fruit = Build.Mat("Fruit"), back = Build.Mat("LevelBack"), locked = Build.Mat("LevelLocked"), hover = Build.Mat("LevelHover");
		GameObject menu = Build.Obj("LevelController"), total = Build.Obj("TotalFruits", null, 12f, 8f);
		Build.Add<TotalFruits>(total, t => t.textMesh = Build.Add<TextMesh>(total));
		var dots = Build.Add<PageDots>(Build.Obj("PageDots", null, 0f, -8f), d => { d.dotMesh = new Mesh(); d.active = Build.Mat("DotOn"); d.passive = Build.Mat("DotOff"); });
		var controller = Build.Add<LevelController>(menu, c => { c.pageDots = dots; c.adPage = adPage; c.totalFruits = total; c.ease = Ease.EaseOutCubic; });
		for (int i = 0; i < LevelNames.Length; i++) {
			// k is the slot on the level's page, and each page is shifted 30 in x. Slots 0 to 4
			// form the row at y 2 and the later slots form the row at y -4, spaced 5 apart from
			// -10 to 10. For slot 7 of page 1: x = 30 + (7 % 5 - 2) * 5 = 30, and y = -4.
			int k = i % LevelController.levelsPerPage;
			GameObject go = Build.Obj(LevelNames[i], menu.transform, i / LevelController.levelsPerPage * 30f + (k % 5 - 2) * 5f, k < 5 ? 2f : -4f);
			Build.Renderer(go, "LevelBack");
			Build.Box(go, 4f, 4f);
			Level level = Build.Add<Level>(go, l => { l.levelId = i; l.noFruit = noFruit; l.fruit = fruit; l.background = back; l.locked = locked; });
			level.label = Build.Add<TextMesh>(Build.Obj("Label", go.transform), t => t.text = (i + 1).ToString());
			level.fruits = new GameObject[3];
			// Three fruit markers per level sit at x -1, 0 and 1, below the tile, and all start
			// with the NoFruit image.
			for (int f = 0; f < 3; f++) Build.Renderer(level.fruits[f] = Build.Obj("Fruit" + f, go.transform, f - 1f, -1.5f), "NoFruit");
			Build.Add<GUIButtonHoverReleaseColor>(go, b => { b.activeMaterial = back; b.hoverMaterial = hover; });
			Build.Add<ActionLoadCartesianLevel>(go, a => a.level = level);
			Build.Add<ActionFlurryLog>(go, a => a.eventName = "onLevelSelected_" + go.name);
		}
		GameObject strip = Build.Obj("SwipeStrip", null, 0f, -1f, 1f);
		// The strip is 30 wide, the same as the spacing between pages, so one swipe area covers
		// the visible page.
		Build.Box(strip, 30f, 14f);
		Build.Sound(strip, "Swipe");
		Build.Add<GUIButtonHoverReleaseSwipe>(strip, s => s.levelController = controller);

		GameObject music = Button<GUIButtonSimple>("MusicSwitch", -12f, 8f);
		var musicView = Build.Add<InputSwitchViewMusic>(music, v => { v.onMaterial = Build.Mat("MusicOn"); v.offMaterial = Build.Mat("MusicOff"); });
		Build.Add<ActionSwitchMusic>(music, a => a.inputSwitchView = musicView);
		AudioFXSwitch();
		Build.Add<ActionGameDataReset>(Button<GUIButtonSimple>("ResetButton", 9f, 8f));
		Build.Add<ActionLoadScene>(Button<GUIButtonSimple>("SoundTestButton", 6f, 8f), a => a.levelName = "SoundTest");

		Build.Add<AutoFlurryLog>(Build.Obj("FlurryLog"), f => f.eventName = "onAdventureMenu");
		Build.Add<AutoAskForRate>(Build.Obj("AskForRate"), a => a.iTunesURL = "http://example.com/review");
	}

	static void SoundTest ()
	{
		Build.Camera("Camera", 10f);
		Build.Add<AutoStopMusic>(Build.Obj("AutoStopMusic"));
		Build.Add<AutoPlayMusic>(Build.Obj("AutoPlayMusic"));

		GameObject fxs = Build.Obj("AudioFXController");
		var controller = Build.Add<AudioFXController>(fxs);
		AudioFX jump = Build.Add<AudioFX>(Build.Obj("Jump", fxs.transform), a => a.fx = Build.Sound(a.gameObject, "Jump", 0.5f));
		AudioFX fruit = Build.Add<AudioFX>(Build.Obj("Fruit", fxs.transform), a => a.fx = Build.Sound(a.gameObject, "Fruit", 0.5f));
		// Jump's play button goes at x -6 and Fruit's at x 0. Each button names its effect by the
		// AudioFX object's name, which is the name that object was created with.
		foreach (AudioFX a in new[] { jump, fruit })
			Build.Add<ActionPlayAudioFX>(Button<GUIButtonSimple>("Play" + a.name, a == jump ? -6f : 0f, 4f), p => { p.audioFXController = controller; p.audioFXName = a.name; });
		GameObject light = Build.Obj("JumpLight", null, -6f, 0f);
		Build.Renderer(light);
		Build.Add<AudioFXFeedbackSimple>(light, f => { f.audioFX = jump; f.playMaterial = Build.Mat("LightOn"); f.stopMaterial = Build.Mat("LightOff"); });
		// The light under each button reflects its effect: Jump uses the simple feedback and Fruit
		// the timed one.
		light = Build.Obj("FruitLight", null, 0f, 0f);
		Build.Renderer(light);
		Build.Add<AudioFXFeedbackTimer>(light, f => { f.audioFX = fruit; f.playMaterial = Build.Mat("LightOn"); f.stopMaterial = Build.Mat("LightOff"); });

		GameObject drum = Button<TouchableSimple>("Drum", 6f, 4f);
		Build.Sound(drum, "Drum", 0.5f);
		Build.Add<ActionPlayAudio>(drum);
		GameObject shaker = Button<TouchableSimple>("Shaker", 6f, -4f);
		AudioSource shake = Build.Sound(shaker, "Shaker", 4f, true);
		// The shaker starts silent with playOnAwake set, so it is already playing when the scene
		// opens and is heard only once its volume is raised.
		shake.volume = 0f;
		shake.playOnAwake = true;
		Build.Add<ActionAudioVolumeUp>(shaker);
		AudioFXSwitch();
		Build.Add<ActionLoadSceneDependant>(Button<GUIButtonSimple>("BackButton", -12f, 8f), a => a.levelName = "AdventureMenu");
	}
}
