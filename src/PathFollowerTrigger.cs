/*
 * Trigger box that sits over a path follower's platform. setup takes the size of the parent's
 * CartesianPlatform child box. It raises this box's centre by one box height. update and the
 * editor gizmo keep the width scaled to the platform's platformWidth.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PathFollowerTrigger:CartesianElement{
    
    public CartesianPathFollower pathFollower;
    public CartesianPlatform platform;
    public BoxCollider box;

    private void setup(){
        pathFollower = transform.parent.GetComponent<CartesianPathFollower>();
        platform = transform.parent.GetComponentInChildren<CartesianPlatform>();
        cartesianPlanet = GameObject.Find("CartesianPlanet").GetComponent<CartesianPlanet>();
        
        box = this.collider as BoxCollider;
        box.size = pathFollower.transform.FindChild ("CartesianPlatform").GetComponent<BoxCollider> ().size;
        // Raising the centre by a full box height places the trigger above the platform's box
        // instead of overlapping it.
        box.center = new Vector3 (0, box.size.y, 0);
    }

    public override void update()
    {
        scaleBoxByHeight (platform.platformWidth);
    }


	void Start () {
	
	}

    void OnDrawGizmos()
    {
        if ((PlanetGameController.Instance==null || !isPlaying)){ 
            scaleBoxByHeight(platform.platformWidth);

        }

        Gizmos.color = new Color(0, 255, 0, 0.30f);
        Gizmos.DrawCube(transform.position + box.center, box.size);
    }

    void OnTriggerEnter()
    {
    }
}
