/*
 * Menu root that collects its GUIMenuButton children on Awake and shows or hides itself together
 * with them.
 */
using UnityEngine;

public class GUIMenu : MonoBehaviour 
{
	public GUIMenuButton[] buttons;

	void Awake()
	{
		link();
	}
	
	public void link()
	{
		// Only the buttons found here are toggled later, so call link again after adding buttons.
		buttons = GetComponentsInChildren<GUIMenuButton>();
	}
	

	public virtual void onShow()
	{
		gameObject.SetActiveRecursively(true);

		foreach(GUIMenuButton button in buttons)
		{
			button.onShow();
		}

	}

	public virtual void onHide()
	{
		gameObject.SetActiveRecursively(false);

		foreach(GUIMenuButton button in buttons)
		{
			button.onHide();
		}
		
	}


	/// <summary>
	/// Empty hooks for subclasses to override; the base menu does nothing here.
	/// </summary>
	public virtual void onStartFade()
	{

	}


	public virtual void reset()
	{

	}
}
