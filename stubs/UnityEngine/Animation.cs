// Stand-in for Unity's legacy Animation: named clips with a length, played by name, whose state time advances per frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationState
	{
		public string name;
		public float time;
		public float length;
		public bool enabled;
		public bool loop;
	}

	public class Animation : Behaviour
	{
		static readonly List<Animation> all = new List<Animation>();
		[NonSerialized] Dictionary<string, AnimationState> states;
		/// <summary>Clip names and lengths, as the host sets them.</summary>
		public string[] clipNames = new string[0];
		public float[] clipLengths = new float[0];
		public string playing;

		Dictionary<string, AnimationState> States ()
		{
			if (states != null) return states;
			states = new Dictionary<string, AnimationState>();
			for (int i = 0; i < clipNames.Length; i++) {
				states[clipNames[i]] = new AnimationState { name = clipNames[i], length = i < clipLengths.Length ? clipLengths[i] : 1f };
			}
			if (!all.Contains(this)) all.Add(this);
			return states;
		}

		/// <summary>
		/// Unlike Unity's AddClip, which takes an AnimationClip and a name, this takes a name and a
		/// length. It makes a fresh state that replaces any state of that name.
		/// </summary>
		public void AddClip (string clipName, float length)
		{
			Array.Resize(ref clipNames, clipNames.Length + 1);
			Array.Resize(ref clipLengths, clipLengths.Length + 1);
			clipNames[clipNames.Length - 1] = clipName;
			clipLengths[clipLengths.Length - 1] = length;
			States()[clipName] = new AnimationState { name = clipName, length = length };
		}

		public AnimationState this[string name] { get { return States().TryGetValue(name, out AnimationState s) ? s : null; } }

		public bool Play (string name)
		{
			AnimationState s = this[name];
			if (s == null) return false;
			foreach (AnimationState other in States().Values) other.enabled = false;
			s.enabled = true;
			if (playing != name) s.time = 0f;
			playing = name;
			return true;
		}

		public void Stop ()
		{
			foreach (AnimationState s in States().Values) { s.enabled = false; s.time = 0f; }
			playing = null;
		}

		internal static void AdvanceAll (float dt)
		{
			foreach (Animation a in all.ToArray()) {
				if (a.destroyed) { all.Remove(a); continue; }
				if (a.playing == null || !a.enabled || !a.gameObject.activeSelf) continue;
				AnimationState s = a.states[a.playing];
				s.time += dt;
				if (s.time < s.length) continue;
				if (s.loop) s.time %= Math.Max(s.length, 1e-6f);
				else { s.time = s.length; s.enabled = false; a.playing = null; }
			}
		}
	}
}
