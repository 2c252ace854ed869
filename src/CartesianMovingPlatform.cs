/*
 * Moves a platform around a looped list of waypoint objects. It sets its rigidbody velocity toward
 * the current waypoint and moves to the next index once within 0.1 units of it. Start calls reset,
 * which snaps the platform to the first waypoint and sizes its box. Start then adds two child
 * trigger boxes offset by planetSurface on either side, each with a mirror component that points
 * back here. link lays out cloud visuals centred on the platform, and pause and resume save and
 * restore the velocity.
 */
using UnityEngine;
using System.Collections.Generic; 

public class CartesianMovingPlatform:CartesianElement {

	/// <summary>
	/// Index of the waypoint being approached; reset sets it to 0 and update wraps it modulo the
	/// waypoint count.
	/// </summary>
	public int currentWaypoint;
	public float speed;
	public List<GameObject> waypoints = new List<GameObject>(); 
	
	public Vector3 direction{
		get{ return getDirection();
		}
	}

	public Vector3 velocity{
		get{ return getVelocity();
		}
	}

    /// <summary>
    /// Width of one cloud unit; the box is scaled to standardwidth * colliderWidth, e.g. 4 * 3 =
    /// 12.
    /// </summary>
    public float standardwidth=4.0f;
	public int colliderWidth=1;
	/// <summary>
	/// Velocity saved by onPause so onResume can restore it.
	/// </summary>
	Vector3 oldRigidBodyVelocity;

	void Awake () {
	
	}

    void Start()
    {
        reset();
        mirrorColliders();
    }

	public override void link(){
		configureVisualObjects ();
	}

	public override void reset()
    {
       scaleBoxByHeight(standardwidth * colliderWidth);
       currentWaypoint = 0;
       if (waypoints.Count > currentWaypoint)
       {
            transform.position = waypoints[currentWaypoint].transform.position;
       }
       // After the snap the platform sits on waypoint 0, so the direction is zero length and this
       // velocity is zero until update reaches the arrival check and aims at the next waypoint.
       if (rigidbody != null) rigidbody.velocity = this.velocity;
    }
	
	public override void update () {
        scaleBoxByHeight(standardwidth * colliderWidth); 
	    // On arrival within 0.1 units the index advances and wraps, e.g. with 3 waypoints 2
	    // becomes 0, and the velocity is re-aimed; between arrivals the velocity is not
	    // recomputed, so the platform moves in a straight line.
	    if (Vector3.Distance(transform.position, waypoints[currentWaypoint].transform.position) < 0.1f)
        {
            currentWaypoint++;
            currentWaypoint = currentWaypoint % waypoints.Count;
            rigidbody.velocity = this.velocity;
        }
	}


	public override void onPause(){
		// The saved value is overwritten on each call, so a second onPause before onResume would
		// store zero.
		oldRigidBodyVelocity = rigidbody.velocity;
		rigidbody.velocity = Vector3.zero;
	}

	public override void onResume(){
		rigidbody.velocity = oldRigidBodyVelocity;
	}

    private void mirrorColliders()
    {
        Debug.Log("mirrorColliders");
    BoxCollider baseBox = this.GetComponent<BoxCollider>();
    GameObject boxleft = new GameObject("BoxLeft");
    GameObject boxright = new GameObject("BoxRight");
    
    CartesianMovingPlatformMirror leftMirror = boxleft.AddComponent<CartesianMovingPlatformMirror>();
    CartesianMovingPlatformMirror rightMirror = boxright.AddComponent<CartesianMovingPlatformMirror>();
    
    leftMirror.cartesianPlanet = this.cartesianPlanet;
    rightMirror.cartesianPlanet = this.cartesianPlanet;
    
    boxleft.transform.parent = this.transform;
    boxright.transform.parent = this.transform;

    BoxCollider leftcol = boxleft.AddComponent<BoxCollider>();
    BoxCollider rightcol = boxright.AddComponent<BoxCollider>();

    // The two copies sit planetSurface units to either side along local x; the one named BoxLeft
    // takes the positive offset.
    leftcol.transform.localPosition = new Vector3(cartesianPlanet.planetSurface, 0, 0);
    rightcol.transform.localPosition = new Vector3(-cartesianPlanet.planetSurface, 0, 0);

    // Start calls reset before this method, so the mirrors copy the box size after reset has
    // scaled it.
    leftcol.size = baseBox.size;
    rightcol.size = baseBox.size;
    
    leftcol.isTrigger = true;
    rightcol.isTrigger = true;
    
    leftcol.gameObject.layer = LayerMask.NameToLayer("Colliders");
    rightcol.gameObject.layer = LayerMask.NameToLayer("Colliders");
    
    leftMirror.cmp = this;
    rightMirror.cmp = this;
    }


	private void configureVisualObjects(){
		// Even widths place clouds in symmetric pairs about the centre; odd widths put one cloud
		// at the centre plus pairs.
		if (colliderWidth % 2 == 0) {
			allocatePairClouds(); 
		} else {
			allocateOddClouds(); 
		}
	}
	
	public void generateCloud(Vector3 pos){
        GameObject cloud = Instantiate(PlanetGameController.Instance.prefabController.cartesianCloudPrefab) as GameObject;
        cloud.transform.parent = this.gameObject.transform;
        cloud.transform.localPosition = pos;
        cloud.GetComponent<CartesianElement>().cartesianPlanet = cartesianPlanet;
        // The clone's BoxCollider is removed, leaving collision to this platform's own boxes.
        Destroy(cloud.GetComponent<BoxCollider>());
    }
	
	public void allocatePairClouds(){
		
		Vector3 pos = Vector3.zero; 
		// With standardwidth 4 and colliderWidth 4 the loop runs twice, placing clouds at x = ±2
		// and ±6 across the 16-unit box.
		pos.x = standardwidth*0.5f;
		
		for (int i = 0; i < colliderWidth; i=i+2) {
           generateCloud(pos);
           generateCloud(-pos);
			pos.x = pos.x + standardwidth;
		}
	
	}
	
	public void allocateOddClouds(){
		
		Vector3 pos = Vector3.zero; 		

		generateCloud(pos);
        // With colliderWidth 3 one cloud goes at 0 and a single pair at ±4, across the 12-unit
        // box.
        for (int i = 1; i <colliderWidth; i = i + 2)
        {
		  
			pos.x = pos.x + standardwidth;
			generateCloud(pos);
            generateCloud(-pos);
		}
		
	}
	
    private Vector3 getDirection()
    {
        return (waypoints[currentWaypoint].transform.position - transform.position).normalized;
    }

    private Vector3 getVelocity()
    {
        // Speed is divided by the inherited height value before it is applied.
        return (direction * speed / height);
    } 
	
	
	void OnDrawGizmos(){
	
		// Draws the waypoint path as circles joined by lines, then the platform box; nothing is
		// drawn when there are no waypoints.
		if(waypoints.Count==0){
			return; 
		}
		
		Gizmos.color = elemColor; 
	
		//--first position 
	
		Vector3 prevPos = waypoints[0].transform.position; 
		GizmoDrawer.drawCircle (prevPos, 0.2f, 16);
		
		for(int i=0; i<waypoints.Count-1; i++){
			Vector3 actualPos = waypoints[i+1].transform.position; 	
			
			Gizmos.DrawLine(prevPos, actualPos); 
			GizmoDrawer.drawCircle(actualPos, 0.2f, 16);
			prevPos=actualPos; 
			}	
	
	
	BoxCollider box = this.GetComponent<BoxCollider>();
	GizmoDrawer.drawQuad(this.transform.position, box.size.x, box.size.y); 
			
	}
}
