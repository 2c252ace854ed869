/*
 * Pickup that, when the character enters its trigger, adds one to the controller's fruit count and
 * deactivates itself with all children.
 */
using UnityEngine;

public class SeedGroup : MonoBehaviour {

    public FruitController fruitController; 
    private const float GIZMO_ALPHA = 0.2f; 
    
    void OnTriggerEnter(Collider other){
		if (other.gameObject.layer == LayerMask.NameToLayer ("Character")) {
            fruitController.charFruits++;
            gameObject.SetActiveRecursively(false); 
		}
    }
    
    	void OnDrawGizmos(){
		
		Gizmos.color = new Color (255, 0, 0, GIZMO_ALPHA);
		Gizmos.DrawCube (this.transform.position, this.transform.localScale); // Scale should be unit one 
		
	}
    
}
