/*
 * Base behaviour for objects placed on a flat strip that belongs to a CartesianPlanet.
 * constraintToPlanet wraps the x position around the strip's width, clamps y between the strip's
 * base and its sky height, and records which side was crossed. Elements form a parent chain
 * through attach and attachChildren. getVelocity asks the parent for its velocity until a root
 * returns zero or an override supplies its own value. Subclasses supply a PolarCreator that builds
 * the matching PolarElement, and the default creator is a PolarCreatorEmpty.
 */
using UnityEngine;

public abstract class CartesianElement : GameElement {
	
	public enum HorizontalConstraintViolation { NONE, RIGHT_SIDE, LEFT_SIDE };
	[HideInInspector]
	public HorizontalConstraintViolation horizontalConstraintViolation = HorizontalConstraintViolation.NONE;
	public CartesianPlanet cartesianPlanet;
	public PolarElement polarElement;
	public Color elemColor = Color.red;
	public bool isStatic = true;
	
	private CartesianElement parent;
		
	/// <summary>
	/// True only while the game controller reports play and a planet is assigned.
	/// </summary>
	public bool isPlaying { get { return PlanetGameController.Instance.isPlaying && cartesianPlanet != null; } }
	public float height { get { return cartesianPlanet.getHeight (transform.position); } }
	public bool isRoot { get { return parent == null; } }
	public bool isAttached { get { return parent != null; } }
	public Vector3 velocity { get { return getVelocity(); } }		
	/// <summary>
	/// Each access calls getPolarCreator again, and the default returns a fresh PolarCreatorEmpty
	/// every time.
	/// </summary>
	public PolarCreator polarCreator { get { return getPolarCreator(); } }
	
	protected virtual PolarCreator getPolarCreator () {
		return new PolarCreatorEmpty (this);
	}
	
	public PolarElement addPolarElement (PolarPlanet polarPlanet) {
		return polarCreator.addPolarElement(polarPlanet);
	}
	
	void Awake () 
	{
	}

	public void constraintToPlanet()
	{
		// The flag is reset first, so after the call it reports only a wrap made by this call.
		horizontalConstraintViolation = HorizontalConstraintViolation.NONE;
		if (cartesianPlanet != null) {
			// Crossing the left edge wraps to the right by the same overshoot. With planet x 0 and
			// planetSurface 10, x -2 gives diff 2 and a new x of 8 (LEFT_SIDE). Past the right
			// edge, x 12 gives diff 2 and a new x of 2 (RIGHT_SIDE).
			if (transform.position.x < cartesianPlanet.transform.position.x) {
				float diff = cartesianPlanet.transform.position.x - transform.position.x ;
				
				transform.position = new Vector3 (cartesianPlanet.transform.position.x + cartesianPlanet.planetSurface - diff, transform.position.y, transform.position.z);
				horizontalConstraintViolation = HorizontalConstraintViolation.LEFT_SIDE;
			}
			if (transform.position.x > cartesianPlanet.transform.position.x + cartesianPlanet.planetSurface) {
				float diff = transform.position.x - (cartesianPlanet.transform.position.x + cartesianPlanet.planetSurface);
				
				transform.position = new Vector3 (cartesianPlanet.transform.position.x + diff, transform.position.y, transform.position.z);
				horizontalConstraintViolation = HorizontalConstraintViolation.RIGHT_SIDE;
			}
			// Vertically the position is clamped, not wrapped: y stays between the planet's y and
			// that y plus skyRadius.
			if (transform.position.y < cartesianPlanet.transform.position.y) {
				transform.position = new Vector3 (transform.position.x, cartesianPlanet.transform.position.y, transform.position.z);
			}
			if (transform.position.y > cartesianPlanet.transform.position.y + cartesianPlanet.skyRadius) {
				transform.position = new Vector3 (transform.position.x, cartesianPlanet.transform.position.y + cartesianPlanet.skyRadius, transform.position.z);
			}
		}
	}
	
	protected float getScaleByHeight (float colliderRadius) {
		// Zero height returns 0 so the division below never runs with height 0.
		if (height == 0f) {
			return 0f;
		}
		
		float totalDist = 6.2831855f * height;
		float size = 6.2831855f / colliderRadius;
		
		// The steps reduce to 1 / height. With height 2 and radius 0.5, totalDist = 4π and size =
		// 4π, so relSize = 1 and the result is 0.5.
		float relSize = totalDist / size;
						
		return colliderRadius / relSize;
	}	
	
	public void scaleCapsuleByHeight (float colliderRadius) {
		CapsuleCollider capCollider = GetComponent<CapsuleCollider>();
		if (capCollider) {
			capCollider.radius = getScaleByHeight(colliderRadius);
		}
	}
	
	public void scaleBoxByHeight (float colliderRadius) {
		BoxCollider boxCollider = GetComponent<BoxCollider>();
		if (boxCollider) {
			scaleBoxByHeight(boxCollider, colliderRadius);
		}
	}
	
	/// <summary>
	/// Only size.x changes, set to colliderRadius / height; radius 1 at height 4 gives 0.25. At
	/// height 0 the collider is left unchanged.
	/// </summary>
	public void scaleBoxByHeight (BoxCollider c, float colliderRadius) {
		if (height == 0f) {
			return;
		}
		
		Vector3 s = c.size;
		s.x = colliderRadius / height;
		c.size = s;
	}
	
	/// <summary>
	/// Through parent.velocity this calls the parent's getVelocity, which may be overridden, so a
	/// subclass anywhere up the chain can supply the value.
	/// </summary>
	public virtual Vector3 getVelocity() {
		if (isRoot) {
			return Vector3.zero;
		} else {			
			return parent.velocity;
		}
	}
	
	public void attach (CartesianElement parent) {
		this.parent = parent;
	}	
	public void deAttach () {
		this.parent = null;
	}
	
	public void attachChildren () {
		// Iterating a Transform visits direct children only, so grandchildren are not attached
		// here.
		foreach (Transform child in transform) {				
			CartesianElement elem = child.gameObject.GetComponent<CartesianElement>();
			if (elem) {
				elem.attach (this);
			}
		}
	}
	
	public bool isMobile () {
		// Requires a parent transform. Returns true when that parent carries a
		// CartesianPathFollower.
		if (this.transform.parent.GetComponent<CartesianPathFollower>()) {
			return true;
		} else {
			return false;
		}
	}
}
