// Stand-ins for Unity's sound: AudioSource and AudioClip hold playback state (time advances per frame, stops at the clip's end unless looping); Microphone gives a looping clip whose samples follow the host's level.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1f;
		public int frequency = 44100;
		public int channels = 1;
		/// <summary>For a microphone clip: the level every sample reads.</summary>
		internal bool fromMicrophone;

		public int samples { get { return (int)(length * frequency); } }

		public static AudioClip Create (string name, float length) { return new AudioClip { name = name, length = length }; }

		public bool GetData (float[] data, int offsetSamples)
		{
			float level = fromMicrophone ? Microphone.level : 0f;
			for (int i = 0; i < data.Length; i++) data[i] = (i % 2 == 0 ? level : -level);
			return true;
		}
	}

	public class AudioSource : Behaviour
	{
		static readonly List<AudioSource> playing = new List<AudioSource>();
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public bool playOnAwake;
		public float time;
		[NonSerialized] bool isPlayingValue;
		[NonSerialized] float delay;

		public bool isPlaying { get { return isPlayingValue; } }

		void Awake () { if (playOnAwake) Play(); }

		public void Play ()
		{
			time = 0f;
			delay = 0f;
			isPlayingValue = clip != null;
			if (isPlayingValue && !playing.Contains(this)) playing.Add(this);
		}

		public void Play (ulong delaySamples) { Play(); delay = delaySamples / 44100f; }
		public void PlayDelayed (float seconds) { Play(); delay = seconds; }
		public void PlayOneShot (AudioClip oneShot) { if (clip == null) clip = oneShot; Play(); }
		public void Stop () { isPlayingValue = false; time = 0f; playing.Remove(this); }
		public void Pause () { isPlayingValue = false; playing.Remove(this); }

		internal static void AdvanceAll (float dt)
		{
			foreach (AudioSource s in playing.ToArray()) {
				if (s.destroyed || s.clip == null) { playing.Remove(s); continue; }
				if (s.delay > 0f) { s.delay -= dt; continue; }
				s.time += dt * Math.Abs(s.pitch);
				if (s.time < s.clip.length) continue;
				if (s.loop && s.clip.length > 0f) s.time %= s.clip.length;
				else s.Stop();
			}
		}
	}

	public class AudioListener : Behaviour { }

	public static class Microphone
	{
		/// <summary>The level the host's microphone hears, 0 to 1.</summary>
		public static float level;
		static readonly HashSet<string> recording = new HashSet<string>();

		public static AudioClip Start (string deviceName, bool loop, int lengthSec, int frequency)
		{
			recording.Add(deviceName ?? "");
			return new AudioClip { name = "Microphone", length = lengthSec, frequency = frequency, fromMicrophone = true };
		}

		public static void End (string deviceName) { recording.Remove(deviceName ?? ""); }
		public static bool IsRecording (string deviceName) { return recording.Contains(deviceName ?? ""); }
	}
}
