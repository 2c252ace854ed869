/*
 * Makes a character blink by hiding both eye objects at random intervals between the min and max
 * settings. It shows them again after eyeClosedInterval seconds. FixedUpdate compares the two
 * timers with Time.time on each step.
 */
using UnityEngine;

public class Eyes : GameElement {

	public float eyeClosingIntervalMin = 1;
	public float eyeClosingIntervalMax = 4; 
	public float eyeClosedInterval = 0.1f; 
	
	private float eyeClosingTimer = 0; 
	private float eyeClosingInterval; 
	
	private float eyeClosedTimer = 0; 
	private bool  eyesClosed = false;

	public GameObject eye1; 
	public GameObject eye2; 
	

	void Awake () {
		eye1 =  gameObject.transform.FindChild ("Eye1").gameObject; 
		eye2 = gameObject.transform.FindChild ("Eye2").gameObject;
		eyeClosingInterval =  Random.Range(eyeClosingIntervalMin, eyeClosingIntervalMax); 
	}
	
	void FixedUpdate () {
		 // Closes once the current interval has passed since the last close; e.g. a close at 5 s
		 // with interval 2.5 closes again at 7.5 s.
		 if(eyeClosingTimer<=Time.time-eyeClosingInterval){
			eyeClosingTimer = Time.time;
			eyeClosedTimer = Time.time; 
			// Later intervals use the public min and max fields too.
			eyeClosingInterval = Random.Range(eyeClosingIntervalMin, eyeClosingIntervalMax);
			eye1.active = false; 
			eye2.active = false;
			eyesClosed = true; 
		} 
		
		if(eyesClosed && eyeClosedTimer <= Time.time-eyeClosedInterval){
			eyeClosedTimer = Time.time;
			eye1.active = true; 
			eye2.active = true;
			eyesClosed = false; 
		} 
	}
}
