using UnityEngine;

public class CartesianPlanetController : MonoBehaviour 
{
	public CharController charController;
	public CartesianElement cartesianChar;
	public PolarElement polarChar;
	public ComputePolarPositionsEditor computePolarPositions;
	public WorldController worldController;

	public GameObject world;
	
	/// <summary>
	/// The last instance to run Awake becomes the instance.
	/// </summary>
	private static CartesianPlanetController singleton;
    public static CartesianPlanetController Instance
    {
        get { return singleton; }
		set {singleton = value;}
    }

	void Awake ()
	{
		singleton = this;
	}

	// Use this for initialization
	void Start () 
	{
        polarChar.cartesianElement = cartesianChar;
    }
	
	// Update is called once per frame
	void Update () 
	{
		// The last level loaded is handed on: it becomes the world, and the planet the character walks on.
		if(world == null && CartesianPlanet.Instance != null)
		{
			world = CartesianPlanet.Instance.gameObject;
			cartesianChar.cartesianPlanet = polarChar.polarPlanet.cartesianPlanet = CartesianPlanet.Instance;
		}
		// Keys 1 to 3 switch levels.
		if(Input.GetKeyDown(KeyCode.Alpha1))
		{
			loadLevel("CartesianPlanetLvl_01");
		}
		if(Input.GetKeyDown(KeyCode.Alpha2))
		{
			loadLevel("CartesianPlanetLvl_02");
		}
		if(Input.GetKeyDown(KeyCode.Alpha3))
		{
			loadLevel("CartesianPlanetLvl_TEST");
		}
	}
	
	/// <summary>
	/// The current world is destroyed, then the level loads additively, so this controller's scene
	/// stays loaded.
	/// </summary>
	public void loadLevel (string levelName)
	{
		if(world!=null)
		{
			DestroyObject(world);
		}
		Application.LoadLevelAdditiveAsync(levelName);
	}
}
