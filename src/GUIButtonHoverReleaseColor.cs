/*
 * Adds visuals to the hover button: hoverMaterial while a finger rests on it, activeMaterial
 * otherwise, and a sound on release.
 */
using UnityEngine;

public class GUIButtonHoverReleaseColor : GUIButtonHoverRelease 
{

	public Material activeMaterial;
	public Material hoverMaterial;

	public override void onHover(int fingerId)
	{
		base.onHover(fingerId);
		renderer.material = hoverMaterial;
	}
	
	public override void onRelease()
	{
		// The material and sound are set before the base performs the actions.
		renderer.material = activeMaterial;
		
		if(audio)
		{		
			audio.Play();
		}
		
		base.onRelease();
	}

	public override void onDone()
	{
		base.onDone();
		
		renderer.material = activeMaterial;
	}

}
