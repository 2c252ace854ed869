using UnityEngine;

/// <summary>
/// The start: does the engine's part. Registers the scenes and prefabs, loads the first scene
/// (or the one named), feeds the input file's commands frame by frame and prints the log.
/// Usage: dotnet run --project host -- [SCENE] [INPUT-FILE]
/// </summary>
public static class Program
{
	public const string FirstScene = "Splash";

	public static int Main (string[] args)
	{
		string scene = args.Length > 0 ? args[0] : FirstScene;
		Setup();
		if (!Engine.HasScene(scene)) {
			System.Console.WriteLine("Unknown scene '" + scene + "'. Scenes: " + string.Join(", ", Engine.SceneNames));
			return 1;
		}
		var runner = new Runner();
		runner.Load(scene);
		if (args.Length > 1) runner.RunFile(args[1]);
		else runner.Execute("wait 180");
		return 0;
	}

	/// <summary>A fresh engine with the project's layers, scenes and prefabs, as the player has them.</summary>
	public static void Setup ()
	{
		Engine.Reset();
		Time.frameLength = 1f / 60f;
		Screen.width = KGUI.STANDARD_WIDTH;
		Screen.height = KGUI.STANDARD_HEIGHT;
		LayerMask.layers["Colliders"] = 8;
		LayerMask.layers["Character"] = 9;
		LayerMask.layers["GUI"] = 10;
		Physics.IgnoreLayerCollision(8, 8);
		PlayScenes.Register();
		MenuScenes.Register();
		ToyScenes.Register();
		EditorScenes.Register();
		PrototypeScenes.Register();
	}
}
