// Stand-in for UnityEngine.Application and Resources: scene loading by name through the host's builders, URLs printed, prefabs from the host's registry.
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get { return Engine.loadedLevelName; } }

		public static void LoadLevel (string name) { Engine.LoadNow(name, false); }
		public static AsyncOperation LoadLevelAsync (string name) { Engine.RequestLoad(name, false); return new AsyncOperation(); }
		public static AsyncOperation LoadLevelAdditiveAsync (string name) { Engine.RequestLoad(name, true); return new AsyncOperation(); }

		public static void OpenURL (string url) { System.Console.WriteLine("[OpenURL] " + url); }
	}

	public class AsyncOperation { }

	public static class Resources
	{
		public static Object[] LoadAll (string path) { return Engine.Prefabs(path); }

		public static Object[] LoadAll (string path, Type type)
		{
			return Array.FindAll(Engine.Prefabs(path), o => type.IsInstanceOfType(o));
		}
	}
}
