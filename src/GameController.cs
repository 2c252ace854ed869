/*
 * Scene singleton that loads the sheet text asset into its SheetManager on Awake and advances the
 * manager every frame.
 */
using UnityEngine;

public class GameController : MonoBehaviour 
{
	static GameController singleton;
	
	public static GameController Instance
	{
		get{return singleton;}
		set{singleton=value;}
	}
	
	public void Awake ()
	{
		singleton = this;
		// Loading in Awake makes the sheet available to components that read its channels in
		// Start, such as the bar feedback observers.
		sheetManager.loadSheet(sheet);
	}

	public static float screenW = 30;
	public static float screenH = 20;


	public AudioFXController audioFXController;

 	public TextAsset sheet;

	public SheetManager sheetManager = new SheetManager();

	public void Start () 
	{
	}
	

	public void Update () 
	{
		sheetManager.Update();
	}
	
}
