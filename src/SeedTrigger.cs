/*
 * Collects its direct children as ticks at Start; plugTicks turns on the first N of them, and any
 * trigger entry sends OnSeedTriggerEnter to the parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class SeedTrigger : MonoBehaviour {

	public   Transform parent; 
	
	public List<GameObject> ticks =  new List<GameObject>();
	
	void Start () {
		
		parent = transform.parent; 
		foreach(Transform t in transform){
			ticks.Add(t.gameObject);
		}
		
        
	}
	
	void Update () {
		
	}
	
    public void plugTicks(int ticksAmount)
    {
        // Requires ticksAmount to be no more than the number of collected ticks.
        for (int i = 0; i < ticksAmount; i++)
        {
            ticks[i].active = true; 
        }
    }

    
	void OnTriggerEnter(){
		parent.SendMessage("OnSeedTriggerEnter");
	}
}
