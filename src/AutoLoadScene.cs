using UnityEngine;

/// <summary>
/// Auto load scene.
/// </summary>
public class AutoLoadScene : MonoBehaviour
{
	public string levelName = "<level_name>";
	// Use this for initialization
	void Start()
	{
		// Starts loading levelName in the background as soon as this scene starts.
		Application.LoadLevelAsync(levelName);
	}
}
