using UnityEngine;

/// <summary>
/// Action open URL.
/// </summary>
public class ActionOpenURL : Action
{
	public string URL = "<URL>";
	
	public override void perform(){
		// Opens URL outside the app through the platform.
		Application.OpenURL(URL);
	}
}
