/*
 * Polar counterpart of a moving platform that can lay out cloud copies in pairs, or around a
 * centre cloud, from the Cartesian platform's colliderWidth. Clouds are parented to the polar
 * planet, not to this object, at x steps of half standardwidth. onRecollected hides the object and
 * reset shows it again.
 */
using UnityEngine;


public class PolarMovingPlatform:PolarElementBillboard {

	private int numClouds; 
	private float[] position; 

	
	void Start () {
	}
	
		public void allocatePairClouds(){
		
		CartesianMovingPlatform cmp = (CartesianMovingPlatform)cartesianElement; 
		numClouds = cmp.colliderWidth;
		Vector3 pos= Vector3.zero;
		
	
		for(int i=0; i<numClouds; i=i+2)
		{
			// With standardwidth 4 and colliderWidth 4 the pairs land at ±2 and ±4.
			pos.x = pos.x + cmp.standardwidth*0.5f; 
            GameObject go1 = Instantiate(PlanetGameController.Instance.prefabController.polarCloudPrefab) as GameObject;
            GameObject go2 = Instantiate(PlanetGameController.Instance.prefabController.polarCloudPrefab) as GameObject;
            // Parented to the planet, so the positions set below are local to the planet rather
            // than to this platform.
            go1.transform.parent = this.polarPlanet.transform;
            go2.transform.parent = this.polarPlanet.transform;

			
			go1.transform.localPosition = pos;
			go2.transform.localPosition = - pos; 
			
			
		}
		
		
	}
	
		public void allocateOddClouds(){
		
		CartesianMovingPlatform cmp = (CartesianMovingPlatform)cartesianElement; 
		numClouds = cmp.colliderWidth;
		Vector3 pos= Vector3.zero;
		
		GameObject go = Instantiate(PlanetGameController.Instance.prefabController.polarCloudPrefab) as GameObject;
		go.transform.parent = polarPlanet.transform; 
		
		
		go.transform.localPosition = pos;
		
		for(int i=1; i<numClouds; i=i+2)
		{
			// With colliderWidth 3 the centre cloud is at 0 and one pair at ±2.
			pos.x = pos.x + cmp.standardwidth*0.5f; 
			GameObject gopair1 = Instantiate(PlanetGameController.Instance.prefabController.polarCloudPrefab) as GameObject;
			GameObject gopair2 = Instantiate(PlanetGameController.Instance.prefabController.polarCloudPrefab) as GameObject;
			
			gopair1.transform.parent = polarPlanet.transform; 
			gopair2.transform.parent = polarPlanet.transform; 
			
			gopair1.transform.localPosition = pos;
			gopair2.transform.localPosition = - pos; 
			
			
		}
	
	
	}
	
	public void onRecollected(){
		gameObject.active = false; 
	}
	
	public override void reset(){
		gameObject.active = true; 
	} 
	
	
	
}
