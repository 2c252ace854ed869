/*
 * A pooled item that moves by velocity like the base; reset parks it the same way, but it also
 * clears its audioFX and logs nothing.
 */
using UnityEngine;

public class TapeItem : InstrumentItem
{
	public TapeItem () : base()
	{

	}
	
	public TapeItem (GameObject _go) : base(_go)
	{
		
	}
	
	public override void update ()
	{
		go.transform.position+=velocity*Time.deltaTime;
	}
	
	public override void reset ()
	{
		go.renderer.material.color = Color.red;
		isFree = true;
		isTouchOK = false;
		go.transform.position = Vector3.left*10000;
        audioFX = null;
	}
}
