/*
 * Wraps a GameObject that drifts by velocity each frame; reset returns it to the free pool, clears
 * its touch flag, turns it red and parks it 10000 units along negative x.
 */
using UnityEngine;

public class InstrumentItem 
{
    public Sample sample;
    public AudioFX audioFX;

    public bool isFree = true;
	public bool isTouchOK;
	public GameObject go;
	public Vector3 velocity;

	public InstrumentItem ()
	{
		
	}
	
	public InstrumentItem (GameObject _go)
	{
		this.go = _go;
	}
	
	public virtual void update ()
	{
		go.transform.position+=velocity*Time.deltaTime;
	}
	
	public virtual void reset ()
	{
		go.renderer.material.color = Color.red;
        Debug.Log(Time.timeSinceLevelLoad + " Reset");
		isFree = true;
		isTouchOK = false;
		go.transform.position = Vector3.left*10000;
	}
}
