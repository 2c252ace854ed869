using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The host's engine made fresh for one test, with its own saved-progress file.</summary>
public static class TestHost
{
	public static Runner Start (string scene)
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + System.Guid.NewGuid() + ".txt");
		PlayerPrefs.Reload();
		Program.Setup();
		// The level an earlier test asked the play scene for, and the progress and settings it read,
		// would carry over: start as a fresh program does.
		typeof(PlanetGameController).GetField("isLoadByName", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		typeof(PlanetGameController).GetField("startingLevelIdx", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
		typeof(GameDataModel).GetField("levelList", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		var runner = new Runner();
		if (scene != null) runner.Load(scene);
		return runner;
	}
}
