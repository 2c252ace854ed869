/*
 * Singleton that turns the set of held blow buttons into an instrument channel number and colors
 * the buttons to match. Actions call onTouch and onRelease to set flags, and each Update rebuilds
 * the channel from those flags.
 */
using UnityEngine;
using System.Collections.Generic;

public class BlowController : MonoBehaviour 
{
	static BlowController singleton;

	public static BlowController Instance
	{
		get{return singleton;}
		set{singleton=value;}
	}

	public void Awake ()
	{
		singleton = this; 		
	}
	
	public ActionPlayInstrument actionPlayInstrument;
	public List<GameObject> buttons = new List<GameObject>();
	public List<bool> buttonsTouched = new List<bool>();

	int channel;

	// Update is called once per frame
	void Update () 
	{
		// Flag i adds 2^i, so the channel is a bitmask; e.g. buttons 0 and 2 held give 1 + 4 = 5,
		// and no buttons held gives 0.
		channel =0;

		int factor = 1;

		for(int i = 0; i < buttonsTouched.Count;i++)
		{
			if(buttonsTouched[i])
			{
				channel+=factor;
			}
			factor*=2;
		}

		if(channel!=0)
			Debug.Log(channel);

		actionPlayInstrument.channel = channel;

		// buttons and buttonsTouched are read by the same index, so buttons needs at least as many
		// entries.
		for(int i = 0; i < buttonsTouched.Count;i++)
		{
			if(buttonsTouched[i])
			{
				buttons[i].renderer.material.color=Color.green;
			}else
			{
				buttons[i].renderer.material.color=Color.gray;
			}
		}
	}

	public void onTouch(int button)
	{
		// button must be a valid index; buttonsTouched must already hold one entry per button.
		buttonsTouched[button]=true;
	}
	
	public void onRelease(int button)
	{
		buttonsTouched[button]=false;
	}
}
