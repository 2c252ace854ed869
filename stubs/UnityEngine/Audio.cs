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
		public bool playOnAwake;
		public float time;
		[NonSerialized] bool isPlayingValue;

		public bool isPlaying { get { return isPlayingValue; } }

		void Awake () { if (playOnAwake) Play(); }

		public void Play ()
		{
			time = 0f;
			isPlayingValue = clip != null;
			if (isPlayingValue && !playing.Contains(this)) playing.Add(this);
		}

		public void Stop () { isPlayingValue = false; time = 0f; playing.Remove(this); }

		internal static void AdvanceAll (float dt)
		{
			foreach (AudioSource s in playing.ToArray()) {
				if (s.destroyed || s.clip == null) { playing.Remove(s); continue; }
				s.time += dt * Math.Abs(s.pitch);
				if (s.time < s.clip.length) continue;
				if (s.loop && s.clip.length > 0f) s.time %= s.clip.length;
				else s.Stop();
			}
		}
	}

	public static class Microphone
	{
		/// <summary>The level the host's microphone hears, 0 to 1.</summary>
		public static float level;

		public static AudioClip Start (string deviceName, bool loop, int lengthSec, int frequency)
		{
			return new AudioClip { name = "Microphone", length = lengthSec, frequency = frequency, fromMicrophone = true };
		}

		/// <summary>The clip's samples follow the level whether recording or not: nothing to stop.</summary>
		public static void End (string deviceName) { }
	}
}
