/*
 * Builds two test scenes in code and registers them with Engine by name, so loading a scene by
 * that name runs its builder. Each builder makes a camera, a bank of named sounds under a Sounds
 * object, a controller, and quads the player touches, then wires them together by assigning
 * fields. The Touch helper gives an object a box and an InputTouch whose begin and finish triggers
 * live on Begin and Finish children. A touch start and a touch end each run the actions added to
 * those children. Beatbox lays out four channel sources and two slots; Sheet reads its score from
 * a text file and adds blow and shake instruments.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class ToyScenes
{
	/// <summary>
	/// Registering again under the same name replaces the earlier builder.
	/// </summary>
	public static void Register ()
	{
		Engine.RegisterScene("Beatbox", Beatbox);
		Engine.RegisterScene("Sheet", Sheet);
	}

	/// <summary>An InputTouch whose begin and finish triggers hold the actions the callers add.</summary>
	static void Touch (GameObject go, System.Action<GameObject> begin, System.Action<GameObject> finish = null)
	{
		// Begin and Finish are made first so the callers can add their actions to them. With no
		// finish callback, the Finish trigger has no actions.
		GameObject b = Build.Obj("Begin", go.transform), f = Build.Obj("Finish", go.transform);
		begin(b);
		finish?.Invoke(f);
		Build.Box(go, 1f, 1f);
		Build.Add<InputTouch>(go, t => { t.beginActions = Build.Add<ActionTrigger>(b); t.finishActions = Build.Add<ActionTrigger>(f); });
	}

	static AudioFXController Sounds (params string[] names)
	{
		GameObject go = Build.Obj("Sounds");
		foreach (string n in names) {
			GameObject fx = Build.Obj(n, go.transform);
			// Each sound is a child named after it. Build.Sound gets 2 for AudioFX_Drums and 1
			// otherwise, and true only for names starting with Beat_.
			Build.Add<AudioFX>(fx, a => a.fx = Build.Sound(fx, n, n == "AudioFX_Drums" ? 2f : 1f, n.StartsWith("Beat_")));
		}
		// The controller is added last, after all its sound children exist.
		return Build.Add<AudioFXController>(go);
	}

	static GameObject Quad (string name, float x, float y, float w = 1f, float h = 1f, Transform parent = null)
	{
		GameObject go = Build.Obj(name, parent, x, y);
		go.transform.localScale = new Vector3(w, h, 1f);
		Build.Renderer(go);
		return go;
	}

	static void Beatbox ()
	{
		Build.Camera("Camera", 5f);
		AudioFXController sounds = Sounds("Beat_Kick", "Beat_Snare", "Beat_HiHat", "Beat_Voice");
		GameObject root = Build.Obj("Beatbox");
		Build.Add<BeatboxController>(root, c => {
			c.audioFXController = sounds;
			c.beatboxContainer = Build.Add<BeatboxContainer>(root, k => k.channelNames = new[] { "Beat_Kick", "Beat_Snare", "Beat_HiHat", "Beat_Voice" });
		});
		for (int i = 0; i < 4; i++) {
			// Copied each pass so every lambda keeps its own index even if called after the loop,
			// when i would be 4.
			int channel = i;
			// The sources sit at x -4.5, -1.5, 1.5 and 4.5 on y 2.5, named 01_BeatboxSource to
			// 04_BeatboxSource.
			GameObject go = Quad("0" + (i + 1) + "_BeatboxSource", -4.5f + 3f * i, 2.5f, 1f, 1f, root.transform);
			BeatboxSource source = Build.Add<BeatboxSource>(go, s => s.channel = channel);
			Build.Add<BeatboxSourceFeedback>(go, f => { f.stopColor = Color.gray; f.playingColor = Color.green; });
			Touch(go, b => Build.Add<ActionPlayBeatboxSource>(b, a => a.source = source));
		}
		Texture2D[] areas = { new Texture2D(1, 1) { name = "Area1" }, new Texture2D(1, 1) { name = "Area2" }, new Texture2D(1, 1) { name = "Area4" } };
		for (int i = 1; i <= 2; i++) {
			// Slot1 sits at x -3.5 and Slot2 at 3.5, both on y -2 and scaled 3 by 3.
			GameObject zone = Build.Obj("Slot" + i, root.transform, i == 1 ? -3.5f : 3.5f, -2f);
			zone.transform.localScale = new Vector3(3f, 3f, 1f);
			Material mat = Build.Renderer(zone).sharedMaterial;
			GameObject light = Quad("Slot" + i + "_Light", 0f, 0.6f, 0.8f, 0.2f, zone.transform);
			BeatboxSlot slot = Build.Add<BeatboxSlot>(zone, s => s.beatboxSlotFeedback = Build.Add<BeatboxSlotFeedback>(light, f => f.color = Color.white));
			var inst = new GameObject[4];
			for (int k = 0; k < 4; k++) {
				inst[k] = Quad("Slot" + i + "_Inst" + (k + 1), 0f, -0.2f, 0.5f, 0.5f, zone.transform);
				// Only the first instrument starts active, which matches activeInstrument below.
				inst[k].active = k == 0;
			}
			Build.Add<TouchZoneConfig>(zone, t => {
				t.beatBoxSlot = slot;
				t.touchZoneMaterial = mat;
				t.text1Area = areas[0]; t.text2Area = areas[1]; t.text4Area = areas[2];
				t.instrument01 = inst[0]; t.instrument02 = inst[1]; t.instrument03 = inst[2]; t.instrument04 = inst[3];
				t.activeInstrument = inst[0];
			});
			// Touching a slot stops it.
			Touch(zone, b => Build.Add<ActionStopBeatboxSlot>(b, a => a.slot = slot));
		}
	}

	static void Sheet ()
	{
		Build.Camera("Camera", 5f);
		AudioFXController sounds = Sounds("AudioFX_Drums", "AudioFX_Bass", "AudioFX_Clap", "AudioFX_Bell");
		// The score is read from Resources/Sheet.txt beside the running program. File.ReadAllText
		// throws if the file is missing, which stops the build.
		string text = File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Resources", "Sheet.txt"));
		GameObject game = Build.Obj("GameController");
		Build.Add<GameController>(game, g => { g.audioFXController = sounds; g.sheet = new TextAsset(text) { name = "Sheet" }; });
		Build.Add<CounterTrigger>(game, c => c.target = Quad("Reward", 5f, 3f));
		for (int i = 0; i < 4; i++) {
			int channel = i;
			GameObject bar = Quad("Bar" + (i + 1), -4f, 4f - i, 4f, 0.5f);
			// Bars 1 and 2 get BeatBoxFeedback and bars 3 and 4 get SamplerFeedback, each with its
			// 0-based channel. They sit at x -4, on y 4 down to 1.
			if (i < 2) Build.Add<BeatBoxFeedback>(bar, f => f.channel = channel);
			else Build.Add<SamplerFeedback>(bar, f => f.channel = channel);
		}
		var blowButtons = new List<GameObject>();
		for (int i = 0; i < 2; i++) {
			int button = i;
			GameObject go = Quad("BlowButton" + i, -5f + 2f * i, -3f);
			// A touch start reports the button as pressed, and a touch end reports it as released.
			Touch(go, b => Build.Add<ActionBlowButtonPressed>(b, a => a.button = button), f => Build.Add<ActionBlowButtonReleased>(f, a => a.button = button));
			blowButtons.Add(go);
		}
		BlowController blow = Build.Add<BlowController>(Build.Obj("BlowController"), c => {
			c.buttons = blowButtons;
			// One false flag per blow button, so the two lists stay the same length.
			c.buttonsTouched = new List<bool> { false, false };
		});
		blow.actionPlayInstrument = Trigger<InputBlow>("Blow", -4f);
		ActionPlayInstrument shakePlay = Trigger<InputShaker>("Shake", 3f);
		var shakerButtons = new List<GameObject>();
		for (int i = 0; i < 4; i++) {
			int channel = i;
			GameObject go = Quad("ShakerButton" + i, 1f + 1.5f * i, -3f);
			// The shaker buttons, at x 1, 2.5, 4 and 5.5, take a plain box and TouchableSimple
			// instead of the Touch helper.
			Build.Box(go, 1f, 1f);
			Build.Add<ActionShakerChangeChannel>(go, a => a.channel = channel);
			Build.Add<TouchableSimple>(go);
			shakerButtons.Add(go);
		}
		Build.Add<ShakerRadioController>(Build.Obj("ShakerRadio"), c => { c.actionPlayInstrument = shakePlay; c.buttons = shakerButtons; });
	}

	/// <summary>A shake or blow trigger that plays the selected channel and flashes its feedback.</summary>
	static ActionPlayInstrument Trigger<T> (string name, float x) where T : ActionTrigger
	{
		// The trigger object sits at (x, -1), with a feedback quad and a Play child beneath it.
		// The returned play action is what the caller hands to its controller.
		GameObject go = Build.Obj(name, null, x, -1f);
		GameObject feedback = Quad(name + "Feedback", 0f, 0f, 1f, 1f, go.transform);
		Build.Add<InstrumentFeedbackSimple>(feedback);
		Build.Add<ActionInstrumentFeedback>(feedback);
		ActionPlayInstrument play = Build.Add<ActionPlayInstrument>(Build.Obj(name + "Play", go.transform));
		T trigger = Build.Add<T>(go);
		// An InputShaker gets a shake threshold of 1.5. Any other trigger, here the blow one, gets
		// an AudioSource instead.
		if (trigger is InputShaker s) s.MIN_SHAKE_TRESHOLD = 1.5f;
		else Build.Add<AudioSource>(go);
		return play;
	}
}
