/*
 * Action that hides the assigned GUIMenu, deactivating it and its buttons.
 */
using UnityEngine;

public class ActionHideGUIMenu : Action 
{
	public GUIMenu guiMenu;


	public override void perform ()
	{
		guiMenu.onHide();
	}
}
