using UnityEngine;


/// <summary>
/// Auto delay load scene.
/// </summary>
public class AutoDelayLoadScene : MonoBehaviour
{
	
	public float delay = 1.0f;
	public string levelName = "<scene name>";
	private float currentTime;
	private bool isLoading;
	
	// Use this for initialization
	void Start()
	{
		// The countdown starts when the scene starts, not when the object is enabled.
		currentTime = delay;
		isLoading = false;
	}
	
	// Update is called once per frame
	void Update()
	{
		currentTime -= Time.deltaTime;  
		// isLoading makes the async load start only once, though Update keeps counting.
		if((currentTime < 0) && !isLoading)
		{
			Application.LoadLevelAsync(levelName);
			isLoading = true;
		}
	}
}
