using UnityEngine;

/// <summary>
/// Fade flash in front of a menu: starting the fade also starts the menu's own fade step
/// (GUIMenu.onStartFade, e.g. pausing the game or entering WIN).
/// </summary>
public class FadeMenu : FadeFlash
{
	public GUIMenu guiMenu;

	public override void onStartFade()
	{
		base.onStartFade();
		if(guiMenu != null){
			guiMenu.onStartFade();
		}
	}
}
