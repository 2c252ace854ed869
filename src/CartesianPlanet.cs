/*
 * Lays a planet level out as a flat strip: a band of 124 columns by estratos rows above a ground
 * line, with conversions between world positions, a normalized frame centred on the band, polar
 * angles and tile indices. The instance registers itself as the singleton in Awake. link gathers
 * every CartesianElement child, including inactive ones, points each back to this planet and links
 * it. It then gathers them again and numbers the active CartesianKiller children from left to
 * right. reset, update, fixedUpdate, onPause and onResume forward to the cached elems array, so
 * link must run before any of them.
 */
using System;
using UnityEngine;

public class CartesianPlanet : GameElement 
{
	private static CartesianPlanet singleton;
	public static CartesianPlanet Instance {
		get {
			return CartesianPlanet.singleton;
		}
		set	{
			singleton = value;
		}
	}
	
	public const float cameraAspectRatio = 1.5f;
	
	public TileMap tileMap;

	// CartesianManagers
	public CartesianConstrainer cartesianConstrainer;
	
	//CartesianElements
	public CartesianElement[] elems;
	//CartesianElements
	
	public Color underGroundColor = Color.red;
	public Color skyColor = Color.blue;
	public Color groungColor = Color.green;
	
	/// <summary>
	/// Number of tile rows; rows returns it, so it sets the band height and the tile index clamp.
	/// </summary>
	public int estratos = 5;
	
	//For convenience, define settings for tilesets
	public int cols {
		get {
			return 124;
		}
	}
	
	public int rows {
		get {
			return estratos;
		}
	}
	
	public float tileWidth {
		get {
			return 0.2f;
		}
	}
	
	public float tileHeight {
		get {
			return 0.5f;
		}
	}
	//For convenience
	
	public float skyMidPoint = 0.5f;
	
	/// <summary>
	/// The strip width equals the circumference of a circle with this radius, which lets the strip
	/// wrap into a circle; with the defaults, 124*0.2 = 24.8 and 24.8/(2π) ≈ 3.947.
	/// </summary>
	public float groundRadius {
		get {
			//W = 2*pi*r
			//W/cols = tileWidth
			return (cols*tileWidth)/(2*Mathf.PI);
		}
	}
	
	//aka skyAnchorRadius
	public float skyRadius {
		// Ground radius plus the band height; with 5 rows, 3.947 + 5*0.5 = 6.447.
		get { return groundRadius+rows*tileHeight;	}
	}
	
	/// <summary>
	/// Equals cols*tileWidth (24.8 with the defaults), the world width of the strip.
	/// </summary>
	public float planetSurface {
		get { return 2*Mathf.PI*groundRadius; }
	}
	
	/// <summary>
	/// Equals rows*tileHeight, which is 2.5 with the default 5 rows.
	/// </summary>
	public float planetHeight {
		get { return skyRadius-groundRadius;	}
	}
	
	public float cameraVerticalSize = 4.0f;
	public float cameraVerticalOffset = -2f;
	
	public Vector3 normalizeVector = new Vector3(.5f,.5f,0f);
	
	public Vector3 center { get { return transform.position; } }
	public Vector3 groundCenter { get { return center + new Vector3(0,groundRadius,0); } }
	
	
	public float minCartesianCameraViewHeight { get { return cartesianConstrainer.minCartesianCameraLimiter.camViewLimit; } }
	public float maxCartesianCameraViewHeight { get { return cartesianConstrainer.maxCartesianCameraLimiter.camViewLimit; } }
	
	public float minCartesianCameraHeight { get { return cartesianConstrainer.minCartesianCameraLimiter.camLimit; } }
	public float maxCartesianCameraHeight { get { return cartesianConstrainer.maxCartesianCameraLimiter.camLimit; } }
	
	/// <summary>
	/// A LevelEditorLoader object is optional; when one exists, it is flagged as having its level
	/// loaded.
	/// </summary>
	void Awake() 
	{
		singleton = this;
		
		GameObject levelEditorLoader = GameObject.Find("LevelEditorLoader");
		
		if(levelEditorLoader != null)
		{
			levelEditorLoader.GetComponent<LevelEditorLoader>().islevelLoaded = true;
		}
	}
	
	public float getHeight(Vector3 p) // from zero
	{
		// Positions below the planet origin are clamped to 0.
		return Mathf.Max(p.y - center.y, 0); 
	}
	
	//Convert to origin of ground center
	public Vector2 cartesianToPolar(Vector3 p)
	{
		// Returns (height above the planet origin, not above the ground; angle). The horizontal
		// offset is mapped so that one planetSurface equals 2π, e.g. an x offset of 12.4 gives π.
		Vector3 C0 = center;
		
		float h = (p.y - C0.y);
		float t = (p.x - C0.x) / (planetSurface) * 2 * Mathf.PI;
		
		return new Vector2(h, t);
	}
	
	//Convert to polar
	public Vector3 polarToNormalized(Vector2 c) // [0,1]
	{
		// Only the angle c.y is used; the result is (cos, sin, 0), and c.x is ignored.
		Vector3 p = new Vector3();
		
		p.x = Mathf.Cos(c.y);
		p.y = Mathf.Sin(c.y);
		
		return p;
	}
	
	//Normalized [0,1] to cartesian (global)
	public Vector3 normalizedToCartesian(Vector3 pos)
	{
		// Normalized positions are centred, so adding (0.5,0.5) turns them into fractions of the
		// strip width and band height; e.g. (0,0,0) gives (12.4, 0.5*2.5+3.947 ≈ 5.197, 0) plus
		// center.
		pos += normalizeVector;
		pos.x *= planetSurface;
		pos.y *= planetHeight;
		pos.y += groundRadius;
		pos += center;
		
		return pos;
	}

	//Cartesian (global) to Normalized [0,1]
	public Vector3 cartesianToNormalized(Vector3 pos)
	{
		// The exact inverse of normalizedToCartesian, with the steps applied in reverse order.
		pos -= center;
		pos.y -= groundRadius;
		pos.x /= planetSurface;
		pos.y /= planetHeight;
		pos -= normalizeVector;
		
		return pos;
	}
	
	//Normalized [0,1] to CartesianGlobal
	public TileIndex normalizedToTileIndex(Vector3 pos)
	{
		//Shift from the middle of the planet back to [0,1] normalized coords.
		pos += normalizeVector;
		
		//Cartesian 
		TileIndex tileIndex = new TileIndex();
		
		// With a normalized x of 0, the shift gives 0.5 and 0.5*124 = 62; floor makes each tile
		// cover a half-open range.
		tileIndex.i = (int) Mathf.Floor(pos.x * cols);
		tileIndex.j = (int) Mathf.Floor(pos.y * rows);
		
		//Caution
		tileIndex.i = Mathf.Min(Mathf.Max(tileIndex.i, 0), cols-1);
		// Positions outside the band snap to the nearest edge tile instead of giving an
		// out-of-range index.
		tileIndex.j = Mathf.Min(Mathf.Max(tileIndex.j, 0), rows-1);
		
		return tileIndex;
	}
	
	public TileIndex cartesianToTileIndex(Vector3 pos)
	{ 
		return normalizedToTileIndex(cartesianToNormalized(pos));
	}

	//Get methods
	public CartesianElementStartPoint getStartPoint()
	{
		return 	GetComponentInChildren<CartesianElementStartPoint>();	
	}
	///Get
	
    public override void link()
    {
        // The true argument includes inactive children, so disabled elements are linked too.
        elems = GetComponentsInChildren<CartesianElement>(true);
        foreach( CartesianElement elem in elems )
        {
            elem.cartesianPlanet = this;
            elem.link();
        }

        // Collected again after every element has linked, so the cached array holds the children
        // that exist once linking is done.
        elems = GetComponentsInChildren<CartesianElement>(true);
        assignIdsToEnemies();
    }
	
    public override void reset()
    {
        // Uses the array from link; before link has run, elems is null and the foreach throws.
        foreach (CartesianElement elem in elems)
            elem.reset();
    }

    public override void update()
    {
        foreach (CartesianElement elem in elems)
            elem.update();
    }

    public override void fixedUpdate()
    {
        foreach (CartesianElement elem in elems)
            elem.fixedUpdate();
    }
	
    public override void onPause()
    {
        foreach (CartesianElement elem in elems)
            elem.onPause();
    }

    public override void onResume()
    {
        foreach (CartesianElement elem in elems)
            elem.onResume();
    }
	
    void assignIdsToEnemies()
    {
        // Without the includeInactive flag, only active killers are numbered.
        CartesianKiller[] killers = GetComponentsInChildren<CartesianKiller>();
		
        // Bubble sort on x position, ascending; equal x values keep their found order because the
        // swap uses a strict comparison.
        for (int top = 1; top < killers.Length; top++)
            for (int j = 0; j < killers.Length - top; j++)
                if (killers[j].transform.position.x > killers[j + 1].transform.position.x)
                {
                    CartesianKiller temp = killers[j];
                    killers[j] = killers[j + 1];
                    killers[j + 1] = temp;
                }

        // Ids are 0..n-1 from left to right; e.g. killers at x 5, -2 and 3 get ids 2, 0 and 1.
        for (int i = 0; i < killers.Length; i++)
            killers[i].id = i;
    }
	
	/// <summary>
	/// Editor-only outline of the band: cols vertical lines from the ground to the sky starting at
	/// the left edge, rows horizontal lines starting at the ground, then the coloured sky and
	/// ground lines, the origin line and the black side borders.
	/// </summary>
	void OnDrawGizmos()
	{
		Vector3 groundLeft = transform.position + Vector3.up * groundRadius;
		Vector3 groundRight = groundLeft + Vector3.right*planetSurface;
		
		Vector3 aboveLeft = transform.position;
		Vector3 aboveRight = aboveLeft + Vector3.right*planetSurface;
		
		Vector3 skyLeft = transform.position + Vector3.up * skyRadius;
		Vector3 skyRight = skyLeft + Vector3.right*planetSurface;
		
		Gizmos.color = new Color(37, 37, 37, 0.03f);
		
		Vector3 step = new Vector3(planetSurface/cols, 0, 0);
		Vector3 i1 = groundLeft, i2 = skyLeft;
		for (int i = 0; i < cols; i++) {
			Gizmos.DrawLine(i1, i2);
			i1 += step; i2 += step;
		}
		
		step = new Vector3(0, (skyRadius-groundRadius)/rows, 0);
		i1 = groundLeft; Vector3 i3 = groundRight;
		for (int i = 0; i < rows; i++) {
			Gizmos.DrawLine(i1, i3);
			i1 += step; i3 += step;
		}
		
		Gizmos.color = underGroundColor;
		Gizmos.DrawLine(aboveLeft, aboveRight);
		Gizmos.color = Color.black;
		Gizmos.DrawLine(aboveLeft, groundLeft);
		Gizmos.DrawLine(aboveRight, groundRight);
		
		Gizmos.color = skyColor;
		Gizmos.DrawLine(skyLeft, skyRight);
		Gizmos.color = Color.black;
		Gizmos.DrawLine(skyLeft, groundLeft);
		Gizmos.DrawLine(skyRight, groundRight);
		
		Gizmos.color = groungColor;
		Gizmos.DrawLine(groundLeft, groundRight);
		
		drawCamera();
	} 

	public void drawCamera()
	{
		Vector3 c = transform.position;
			
		Vector3 dL = c + Vector3.right*planetSurface;
	}
}
