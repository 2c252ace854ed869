/*
 * Tracks how long the player sings near a seed and lights ticks to match. In debug mode, holding
 * key 9 counts as singing. While singing, the meter follows elapsed time and turns on up to four
 * ticks by whole seconds; after singing stops, it drains at unSingRate per second. Entering the
 * seed trigger hides the seed graphic, shows the plant and sends it OnActivate.
 */
using UnityEngine;

public class Seed : MonoBehaviour {

	public bool debug=true; 
	public float unSingRate=0.4f;   
	
	public SeedTrigger trigger;
	public GameObject seedGraphic;
	public GameObject plant;
	
	public float checkTicksInterval = 1.0f; 
	
	public bool singing=false; 
	public float startSingingTime;
	public float singMeter; 

	void Start () {
		trigger = transform.FindChild("SeedTrigger").GetComponent<SeedTrigger>();
		seedGraphic = transform.FindChild ("SeedGraphic").gameObject;
		plant = transform.FindChild ("Plant").gameObject;
	}
	
	void Update () {
		if (debug)
        {
            if (Input.GetKeyDown(KeyCode.Alpha9))
            {
                OnStartSinging();
                singing = true;
            }
            if (Input.GetKeyUp(KeyCode.Alpha9))
            {
                OnStopSinging();
                singing = false;
            }
        }
        checkSingMeter();
	}
	
    private void checkSingMeter()
    {
        // Drains only when not singing; if it dips below 0 the next frame clamps it to 0.
        if (singMeter > 0 && !singing)
        {
            singMeter -= unSingRate * Time.deltaTime;
        }
        else if (singMeter < 0)
        {
            singMeter = 0; 
        }
        else if (singing)
        {
            // While singing, it is the time since singing began.
            singMeter = Time.time - startSingingTime; 
            Debug.Log("asdf");
            // Each threshold passed adds a call; e.g. 2.5 s sung calls plugTicks with 3, 2 and 1,
            // turning on ticks 0 to 2, and from 3 s the trigger needs at least four ticks.
            if (singMeter >=3){
               trigger.plugTicks(4);
            } 
            if (singMeter >=2){
               trigger.plugTicks(3);
            } 
            if (singMeter >=1){
               trigger.plugTicks(2);
            } 
            if (singMeter >0){
               trigger.plugTicks(1);
            } 
        }
    }
    
    private void OnStartSinging()
    {

        startSingingTime = Time.time;
    }

      private void OnStopSinging()
    {
          // Sets the meter to the length of the song just ended.
          singMeter=(Time.time - startSingingTime);
    }
    
	public void OnSeedTriggerEnter()
    {
        Debug.Log(" --------------");
        seedGraphic.active = false; 
        plant.active = true; 
        plant.SendMessage("OnActivate");
    }
}
