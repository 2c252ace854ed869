/*
 * Draws a styled button with no label over the rectangle computed by its KGUI and performs its
 * actions when clicked.
 */
using UnityEngine;

public class GUIMenuButton : ActionTrigger 
{
	public KGUI kGUIRect;
	public GUIStyle style;
	public bool button = false;

	void OnGUI() 
	{
		
		// The rectangle is read from KGUI on every GUI pass, so it follows changes in screen size.
		button=GUI.Button( new Rect(kGUIRect.xPos,kGUIRect.yPos,kGUIRect.realWidth,kGUIRect.realHeight), string.Empty, style);
		
		if(button)
		{
			performActions();
		}
	}

	public virtual void onShow()
	{
		gameObject.active = true;
	}
	
	public virtual void onHide()
	{
		gameObject.active = false;
	}

}
