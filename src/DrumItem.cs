/*
 * A pooled item whose update shrinks the object's scale by velocity per second instead of moving
 * it; reset parks it like the base and also drops its audioFX.
 */
using UnityEngine;

public class DrumItem : InstrumentItem
{
	public DrumItem () : base()
	{

	}
	
	public DrumItem (GameObject _go) : base(_go)
	{
		
	}
	
	public override void update ()
	{
		go.transform.localScale-=velocity*Time.deltaTime;
	}
	
	public override void reset ()
	{
        Debug.Log(Time.timeSinceLevelLoad + " Reset");
		go.renderer.material.color = Color.red;
		isFree = true;
		isTouchOK = false;
		go.transform.position = Vector3.left*10000;
        audioFX = null;
	}
}
