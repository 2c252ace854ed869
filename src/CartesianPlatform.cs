/*
 * Builds a platform from a row of attachable child prefabs spread evenly across its box collider.
 * link instantiates numberOfChildren children named after platformType and places each at the
 * centre of its slot, measured from the box's left edge. It then tags each child LEFT, CENTER,
 * RIGHT or LEFT_RIGHT by its place in the row. update rescales the box to platformWidth and
 * re-places the children on every call, and the editor gizmo does the same scaling when not
 * playing.
 */
using UnityEngine;

public class CartesianPlatform:CartesianElement {

	//platforms
	public enum PlatformTypes{CartesianCloud, CartesianStructure}
	public PlatformTypes platformType;  
	
	public CartesianPlatformAttacheable[] children; 
	private BoxCollider box; 
	
	
	//aux
	public int platformDimension=2; 
	public float childrenScale=1;
	
	/// <summary>
	/// Width of one child per type; platformWidth = platformDimension * this, e.g. 2 * 4.15 = 8.3.
	/// </summary>
	private float cloudWidth=4.15f; 
	private float structureWidth=4.15f; 
	
	public float childrenWidth{
		get{return getChildrenWidth();
		}
	}

	public float platformWidth{
		get{return platformDimension*childrenWidth;
		}
	}
	
	/// <summary>
	/// The quotient is truncated by the cast; with the defaults, 8.3 / 4.15 gives 2, the same as
	/// platformDimension.
	/// </summary>
	public int numberOfChildren{
		get{return (int)(platformWidth/childrenWidth);}
	}
	
	public float cartesianPlatformWidth{
		get{return this.box.size.x;}
	}
	
	/// <summary>
	/// Slot width comes from the actual box size, so children spread over the box even if its x
	/// size differs from platformWidth.
	/// </summary>
	public float cartesianChildrenWidth{
		get{return (this.cartesianPlatformWidth/numberOfChildren);}
	}
	
	public Vector3 platformLeftPosition{
		get{return getElementLeftLimit();}
	}
	
	void Awake () {
	    // The box is cached here and again in link and OnDrawGizmos because the width and position
	    // properties read it.
	    box = this.collider as BoxCollider;
	}
	
	private void setup(){
		cartesianPlanet = GameObject.Find("CartesianPlanet").GetComponent<CartesianPlanet>();
	}
	
	public override void update ()
    {
        setPlatformScale();
		// Relies on link having filled children with at least numberOfChildren entries.
		for(int i=0; i<numberOfChildren; i++)
		{
			//position childs 
			CartesianElement child = children[i]; 
			
			child.transform.position = getChildPosition(i);
			
		}
	
	}
	
	public override void link(){
		Vector3 scale = new Vector3(childrenScale, 1, 1);
		box = this.collider as BoxCollider; 
		
		// Each call makes a fresh array and fresh instances; the prefab name is the enum name,
		// e.g. CartesianCloud.
		children = new CartesianPlatformAttacheable[numberOfChildren];
		//create children 
		for(int i=0; i<numberOfChildren; i++)
		{
			string childName = platformType.ToString();
			GameObject go= Instantiate (PlanetGameController.Instance.prefabContainer.getCartesianPrefabByName(childName))as GameObject;
			go.transform.parent = this.transform; 
			go.transform.position =getChildPosition(i); 
			go.name = childName; 
			go.transform.localScale = scale; 
			
			children[i] = go.GetComponent<CartesianPlatformAttacheable>();
			
			
			if(isMobile()){
				
				go.GetComponent<CartesianElement>().isStatic=false; 				
				
			}
			
			
			//--------CONFIGURES PLATFORM ATTACHABLE---------
			
			configureAttachElement(children[i], i);
			
			
		}
			
	}
	
	private UnityEngine.Vector3 getChildPosition(int childIndex)
    {
		//get platform left end postion 
		UnityEngine.Vector3 pos = this.platformLeftPosition;
        // Slot centre = left edge + i * slot width + half a slot; e.g. box at x 10, width 8.3, 2
        // children: left 5.85, child 1 at 5.85 + 4.15 + 2.075 = 12.075.
        pos.x = this.platformLeftPosition.x + childIndex * this.cartesianChildrenWidth + cartesianChildrenWidth / 2.0f;
        return pos;
		
	}
	
		
	private UnityEngine.Vector3 getElementLeftLimit()
    {
        UnityEngine.Vector3 pos=this.transform.position;
        // Only x is shifted; y and z stay at the platform's position and box.center is not taken
        // into account.
        pos.x =this.transform.position.x - this.box.size.x / 2.0f;
		return pos; 
	}
	
	
	
	
	private float getChildrenWidth(){
		switch(this.platformType){
			
			case PlatformTypes.CartesianCloud:
				return cloudWidth;
			case PlatformTypes.CartesianStructure: 
				return structureWidth; 
		}
		
		// Reached only for a type outside the two cases.
		return 0; 
	}
	
	private void configureAttachElement(CartesianPlatformAttacheable e, int i){
			
			e.cartesianPlanet = this.cartesianPlanet; 
			e.cartesianPlatform =this; 
			
			
			// A single child gets LEFT_RIGHT, the first of several LEFT, the last RIGHT, the rest
			// CENTER; e.g. 3 children give LEFT, CENTER, RIGHT.
			if(i==0){
				
				if(i+1==numberOfChildren)
				{
					e.attachLocation = CartesianPlatformAttacheable.AttachLocation.LEFT_RIGHT;
				}else{
					e.attachLocation = CartesianPlatformAttacheable.AttachLocation.LEFT;
				}
			
			}else if(i+1==numberOfChildren){
				e.attachLocation = CartesianPlatformAttacheable.AttachLocation.RIGHT; 
				
			}else{
				e.attachLocation = CartesianPlatformAttacheable.AttachLocation.CENTER; 
			}
		
	}
	
	void OnDrawGizmos(){
		
		box = this.collider as BoxCollider; 
		
		// With no game controller or outside play, the box is rescaled so the editor shows its
		// real width.
		if(PlanetGameController.Instance==null || !isPlaying){ 
			setPlatformScale(); 	
		}
		
		Gizmos.color = new Color(0, 0, 255, 0.30f);
		Gizmos.DrawCube(transform.position, box.size); 
		
		
		generateRigidChildrenGizmos();
		
	}
	
	private void setPlatformScale(){
    	scaleBoxByHeight(platformWidth);
	}
	
	//--------------------GIZMOS-----------------------------
	
	private void generateRigidChildrenGizmos(){
		
		for(int i=0; i<numberOfChildren; i++){
			
			Vector3 pos= getChildPosition(i); 
			
			generateChildGizmo(pos);
			
		}
	}
	
	private void generateChildGizmo(Vector3 pos){
		Color c = new Color(255, 0, 0); 
		c.a = 0.3f; 
		Gizmos.color = c;
		
		Gizmos.DrawCube(pos, new Vector3(0.1f, 0.1f, 0.1f)); 
	}
	
}
