/*
 * Covers the beatbox and music-sheet toys, driving them by scripted taps, tilts and microphone
 * levels, or by direct calls on controllers, instruments and channels one update at a time. The
 * helpers look up named objects and return their component, sound or material colour. The Color
 * helper hides UnityEngine.Color, so the tests spell out the type in full.
 */
using UnityEngine;
using Xunit;

public class ToyTests
{
	static Runner Start (string scene)
	{
		return TestHost.Start(scene);
	}

	static T Get<T> (string name) where T : Component { return Runner.Find(name).GetComponent<T>(); }
	static AudioSource Sound (string name) { return Get<AudioSource>(name); }
	static Color Color (string name) { return Runner.Find(name).renderer.material.color; }

	[Fact]
	public void BeatboxPlaysSourcesInSlotsReusingTheOldest ()
	{
		Runner runner = Start("Beatbox");
		// Two taps fill two slots. The first source turns green while it plays.
		runner.RunScript("wait 2\ntap 01_BeatboxSource\ntap 02_BeatboxSource");
		BeatboxSlot slot1 = Get<BeatboxSlot>("Slot1"), slot2 = Get<BeatboxSlot>("Slot2");
		Assert.Equal("02_BeatboxSource", slot2.source.name);
		Assert.True(Sound("Beat_Snare").isPlaying);
		Assert.Equal(UnityEngine.Color.green, Color("01_BeatboxSource"));
		// A third source reuses slot 1, which held the earliest started source. That source's
		// sound stops and its colour returns to gray.
		runner.RunScript("tap 04_BeatboxSource");
		Assert.Equal("04_BeatboxSource", slot1.source.name);
		Assert.False(Sound("Beat_Kick").isPlaying);
		Assert.True(Sound("Beat_Voice").isPlaying);
		Assert.Equal(UnityEngine.Color.gray, Color("01_BeatboxSource"));
		Assert.True(Runner.Find("Slot1_Inst4").activeSelf);
		Assert.False(Runner.Find("Slot1_Inst1").activeSelf);
		Assert.Equal("Area4", Get<TouchZoneConfig>("Slot1").touchZoneMaterial.mainTexture.name);
		// Tapping a playing source stops it, and tapping a slot stops that slot's source, so both
		// slots end free.
		runner.RunScript("tap 04_BeatboxSource\ntap Slot2");
		Assert.True(slot1.isFree && slot2.isFree);
		Assert.False(Sound("Beat_Voice").isPlaying || Sound("Beat_Snare").isPlaying);
		Assert.Equal(UnityEngine.Color.gray, Color("02_BeatboxSource"));
		Assert.Equal(UnityEngine.Color.white, Color("Slot2_Light"));
		// With audio effects off, slots are still assigned: the third of three taps lands in slot
		// 1.
		GameDataModel.setAudioFX(false);
		runner.RunScript("tap 01_BeatboxSource\ntap 02_BeatboxSource\ntap 03_BeatboxSource");
		Assert.Equal("03_BeatboxSource", slot1.source.name);
	}

	[Fact]
	public void BeatboxReusesTheSlotStartedEarliestNotTheFirst ()
	{
		Start("Beatbox").Execute("wait 1");
		BeatboxController c = BeatboxController.Instance;
		BeatboxSource[] s = c.beatboxSource;
		// s0 goes to slot 0 and s1 to slot 1. s2 replaces s0 as the earliest started, and s3 then
		// replaces s1.
		c.onPlaySource(s[0]);
		c.onPlaySource(s[1]);
		c.onPlaySource(s[2]);
		Assert.Equal(s[2], c.beatboxSlot[0].source);
		c.onPlaySource(s[3]);
		Assert.Equal(s[3], c.beatboxSlot[1].source);
		Assert.True(s[0].isFree && s[1].isFree);
		// Playing s3 again while it is active keeps id 3, so no new id is used. The next start, s1
		// in slot 0, gets id 4.
		c.onPlaySource(s[3]);
		Assert.Equal(3, c.beatboxSlot[1].id);
		c.onStopSource(s[2]);
		c.onStopSlot(c.beatboxSlot[0]);
		c.onPlaySource(s[1]);
		Assert.Equal(s[1], c.beatboxSlot[0].source);
		Assert.Equal(4, c.beatboxSlot[0].id);
	}

	[Fact]
	public void SheetPlaysOnTimeAndAnswersBlowAndShake ()
	{
		Runner runner = Start("Sheet");
		// The clap starts between 29 and 31 frames after load.
		runner.Execute("wait 29");
		Assert.False(Sound("AudioFX_Clap").isPlaying);
		runner.Execute("wait 2");
		Assert.True(Sound("AudioFX_Clap").isPlaying);
		runner.Execute("wait 60");
		Assert.Equal(0f, Sound("AudioFX_Drums").volume, 3);
		Assert.True(Runner.Find("Bar3").transform.position.x < -4f);
		// Blowing at level 0.6 for 20 frames brings the drums back to full volume.
		runner.RunScript("mic 0.6\nwait 20\nmic 0\nwait 20");
		Assert.Equal(1f, Sound("AudioFX_Drums").volume, 3);
		Assert.Equal(UnityEngine.Color.red, Color("BlowFeedback"));
		Assert.True(Sound("AudioFX_Drums").isPlaying);
		runner.RunScript("call BlowButton1/Begin ActionBlowButtonPressed.perform\nmic 0.6\nswipe 160 128 160 128 2\nmic 0");
		Assert.True(Sound("AudioFX_Bell").isPlaying);
		Assert.Equal(UnityEngine.Color.green, Color("BlowButton1"));
		Assert.Equal(UnityEngine.Color.gray, Color("BlowButton0"));
		Assert.Equal(0.05f, Get<SamplerFeedback>("Bar4").percent, 2);
		runner.RunScript("tap ShakerButton1\ntilt 0 -2 0\nwait 2\ntilt 0 -1 0\nwait 30");
		Assert.Equal(UnityEngine.Color.green, Color("ShakerButton1"));
		Assert.Equal(UnityEngine.Color.grey, Color("ShakerButton0"));
		Instrument bass = GameController.Instance.sheetManager.sheet.channels[1].instrument;
		Assert.True(((BeatBox)bass).isActive && bass.Volume >= 1f);
		Assert.InRange(Runner.Find("Bar2").transform.localScale.x, 0.01f, 3.99f);
		// Two fingers on a blow button: it stays held while one of them lifts.
		Input.AddTouch(new Touch { fingerId = 0, position = new Vector2(160, 128), phase = TouchPhase.Began });
		// Two fingers touch the blow button, then one lifts. The button stays TOUCHING because the
		// other finger remains.
		Input.AddTouch(new Touch { fingerId = 1, position = new Vector2(160, 128), phase = TouchPhase.Began });
		Engine.Frame();
		Input.AddTouch(new Touch { fingerId = 0, position = new Vector2(160, 128), phase = TouchPhase.Stationary });
		Input.AddTouch(new Touch { fingerId = 1, position = new Vector2(160, 128), phase = TouchPhase.Ended });
		Engine.Frame();
		Assert.Equal(InputTouch.TOUCHING, Get<InputTouch>("BlowButton0").state);
	}

	/// <summary>
	/// Counts onStart calls and ignores the other hooks, so the test sees exactly which update
	/// triggers a sample.
	/// </summary>
	class Counting : Instrument
	{
		public int starts;
		public override void onStart (Sample s) { starts++; }
		public override void onInput () { }
		public override void update () { }
	}

	[Fact]
	public void SheetParsesChannelsAndLoopsFromTheResetTime ()
	{
		Start("Sheet").Execute("wait 1");
		var m = new SheetManager();
		m.loadSheet(new TextAsset("MFile 1 3 60\nMTrk\nChannel reset=0.5 instrument=BeatBox duration=2 delta=4\nChannel reset=1 instrument=Sampler sample=AudioFX_Bell\nChannel reset=0 instrument=Piano\n0 Tempo 500000\n30 On ch=1 note=Bass\n60 On ch=1 note=Drums"));
		Assert.Equal(3, m.sheet.channels.Count);
		Channel ch = m.sheet.channels[0];
		// reset=0.5 is stored negated as -0.5.
		Assert.Equal(-0.5f, ch.resetTime);
		var beat = (BeatBox)ch.instrument;
		Assert.Equal(2f, beat.duration);
		Assert.Equal(4f, beat.deltaVolume);
		Assert.Equal("AudioFX_Bell", ((Sampler)m.sheet.channels[1].instrument).sample.fxName);
		// An instrument name with no matching type leaves the channel's instrument null.
		Assert.Null(m.sheet.channels[2].instrument);
		var counting = new Counting();
		ch.addInstrument(counting);
		int[] startsAt = new int[200];
		for (int i = 0; i < 200; i++) { ch.Update(); startsAt[i] = counting.starts; }
		// Starts fall on updates 14, 29 and 74: the first two are 15 updates apart and the third
		// is 45 later.
		Assert.Equal(0, startsAt[13]);
		Assert.Equal(1, startsAt[14]);
		Assert.Equal(1, startsAt[28]);
		Assert.Equal(2, startsAt[29]);
		Assert.Equal(2, startsAt[73]);
		Assert.Equal(3, startsAt[74]);
	}

	[Fact]
	public void BeatBoxTogglesOrBurstsWithFades ()
	{
		Start("Sheet").Execute("wait 1");
		var sample = new Sample(0f, "AudioFX_Bass", GameController.Instance.audioFXController);
		var toggle = new BeatBox(0f, 2f);
		toggle.onStart(sample);
		// The first onStart sets the effect volume to 0. From volume 0, one input fades up to 0.5
		// over 15 updates.
		Assert.Equal(0f, toggle.fx.fx.volume);
		toggle.currentVolume = 0f;
		toggle.onInput();
		for (int i = 0; i < 15; i++) toggle.update();
		Assert.Equal(0.5f, toggle.currentVolume, 3);
		toggle.onStart(sample);
		Assert.Equal(1f, toggle.fx.fx.volume);
		// A second input fades back to 0 over 15 updates and deactivates the instrument.
		toggle.onInput();
		for (int i = 0; i < 15; i++) toggle.update();
		Assert.False(toggle.isActive);
		Assert.Equal(0f, toggle.currentVolume, 3);
		// With a first argument of 0.5, the BeatBox stays active for 40 updates. After another
		// input it lasts 25 more updates and stops within the next 10.
		var burst = new BeatBox(0.5f, 2f);
		burst.onStart(sample);
		burst.currentVolume = 0f;
		burst.onInput();
		for (int i = 0; i < 40; i++) burst.update();
		Assert.True(burst.isActive);
		burst.onInput();
		for (int i = 0; i < 25; i++) burst.update();
		Assert.True(burst.isActive);
		for (int i = 0; i < 10; i++) burst.update();
		Assert.False(burst.isActive);
	}

	[Fact]
	public void ShakeNeedsTwoReadingsInTheWindowAndBlowCoolsDown ()
	{
		Runner runner = Start("Sheet");
		runner.Execute("wait 1");
		InputShaker shake = Get<InputShaker>("Shake");
		InstrumentFeedback feedback = Get<InstrumentFeedback>("ShakeFeedback");
		// Two tilt readings within the window start SHAKING. After 65 frames the state is still
		// SHAKING and the feedback still waits.
		runner.RunScript("tilt 0 -3.5 0\nwait 5\ntilt 0 -2 0\nwait 1\ntilt 0 -1 0");
		Assert.Equal(InputShaker.SHAKING, shake.state);
		runner.RunScript("wait 65\ntilt 0 -2 0\nwait 1\ntilt 0 -1 0\nwait 5");
		Assert.Equal(InputShaker.SHAKING, shake.state);
		Assert.Equal(InstrumentFeedback.State.WAITING, feedback.state);
		// One more reading enters the cooldown and plays the feedback. Thirty frames later the
		// shaker is back to WAITING.
		runner.RunScript("tilt 0 -2 0\nwait 1");
		Assert.Equal(InputShaker.POST_SHAKE_COOLDOWN, shake.state);
		Assert.Equal(InstrumentFeedback.State.PLAYING, feedback.state);
		runner.RunScript("wait 30\ntilt 0 -1 0");
		Assert.Equal(InputShaker.WAITING, shake.state);
		InputBlow blow = Get<InputBlow>("Blow");
		// A microphone level of 0.15 does not start a blow, but 0.3 does. The blow then holds for
		// at least 28 frames after the level drops and ends within 3 more frames.
		runner.RunScript("mic 0.15\nwait 2");
		Assert.Equal(InputBlow.WAITING, blow.state);
		runner.RunScript("mic 0.3\nwait 1\nmic 0\nwait 28");
		Assert.Equal(InputBlow.BLOWING, blow.state);
		runner.Execute("wait 3");
		Assert.Equal(InputBlow.WAITING, blow.state);
	}
}
