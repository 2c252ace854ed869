/*
 * Action that shows the assigned GUIMenu, activating it and its buttons.
 */
using UnityEngine;

public class ActionShowGUIMenu : Action 
{
	public GUIMenu guiMenu;

	public override void perform ()
	{
		guiMenu.onShow();
	}
}
