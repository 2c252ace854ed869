/*
 * A singleton that links both tile managers at Start, and each frame wraps the flat character's
 * position onto a circle to place the physics character.
 */
using UnityEngine;

public class PlanetManager : MonoBehaviour 
{
	private static PlanetManager singleton;
	public float radius;
	
	public CartesianTileManager cartesianTileManager;
	public PolarTileManager polarTileManager;
	
	public GameObject cartesianChar;
	public GameObject physicChar;
	
	public static PlanetManager Instance
	{
		get { return singleton; }
		set { singleton = value; }
	}
	
	void Awake ()
	{
		singleton = this;
	}
	
	// Use this for initialization
	void Start () 
	{
        cartesianTileManager.link();
		polarTileManager.link();
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 cartesian = cartesianChar.transform.position;
		
		float r = radius + cartesian.y;
		// x maps to degrees at 10 per unit and y adds to the radius; for example, radius 10 and
		// position (9, 2) give angle 90 and r 12, so the result is (0, 12), with z kept.
		float angle = cartesian.x*10;
		
		cartesian.x = r*Mathf.Cos(Mathf.Deg2Rad*angle);
		cartesian.y = r*Mathf.Sin(Mathf.Deg2Rad*angle);
		
		physicChar.transform.position = cartesian;
	}
}
