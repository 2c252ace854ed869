/*
 * Singleton radio group. Setting Channel passes the value to the play-instrument action and colors
 * the button at that index green and all others grey. Awake highlights button 0, but the action's
 * channel is left alone until Channel is first set.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShakerRadioController : MonoBehaviour 
{
	static ShakerRadioController singleton;
	
	public static ShakerRadioController Instance
	{
		get{return singleton;}
		set{singleton=value;}
	}

	public ActionPlayInstrument actionPlayInstrument;
	int channel;

	public List<GameObject> buttons = new List<GameObject>();

	/// <summary>
	/// Write-only: nothing reads the current channel back.
	/// </summary>
	public int Channel
	{
		set
		{
			channel = value;
			actionPlayInstrument.channel = channel;

			for(int i = 0; i < buttons.Count;i++)
			{
				// Button index equals channel number, so a channel outside the list leaves every
				// button grey.
				if(i==actionPlayInstrument.channel)
				{
					buttons[i].renderer.material.color=Color.green;
				}else
				{
					buttons[i].renderer.material.color=Color.grey;
				}
			}
		}
	}
	public void Awake ()
	{
		singleton = this;

		for(int i = 0; i < buttons.Count;i++)
		{
			if(i==0)
			{
				buttons[i].renderer.material.color=Color.green;
			}else
			{
				buttons[i].renderer.material.color=Color.grey;
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	
}
