using System.IO;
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
		var runner = new Runner();
		if (scene != null) runner.Load(scene);
		return runner;
	}
}
