/*
 * Swaps the UI texture between two materials after logging all three; any material other than mat1
 * is replaced by mat1.
 */
using UnityEngine;

/// <summary>
/// Action toggle material.
/// </summary>
public class ActionToggleMaterial : Action
{
	public UITexture target;
	public Material mat1;
	public Material mat2;
	
	public override void perform()
	{
		Debug.Log(target.material +" "+ mat1 +" "+ mat2);
		if(target.material == mat1)
			target.material = mat2;
		else
			target.material = mat1;
	}
}
