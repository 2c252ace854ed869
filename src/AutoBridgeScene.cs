using UnityEngine;

/// <summary>
/// Auto bridge scene.
/// </summary>
public class AutoBridgeScene : MonoBehaviour
{
	/// <summary>
	/// Static so the name survives the change to the Bridge scene.
	/// </summary>
	public static string sceneName = "<scene_name>";
	
	// Use this for initialization
	void Start()
	{
		// Loads the stored target scene in the background.
		Application.LoadLevelAsync(sceneName);
	}
	
	public static void loadScene(string sceneName)
	{
		AutoBridgeScene.sceneName = sceneName;
		Application.LoadLevel("Bridge");
	}
}
