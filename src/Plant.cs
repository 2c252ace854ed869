/*
 * Turns itself and each direct child on or off together; Seed sends OnActivate when its trigger is
 * entered.
 */
using UnityEngine;

public class Plant : MonoBehaviour {


	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public void OnActivate(){
			this.active = true; 
		foreach(Transform child in transform){
			child.active = true;
		}
		
	}
	
	public void OnDesactivate(){
		this.active = false; 
		foreach(Transform child in transform){
			child.active = false;
		}
		
	}
}
