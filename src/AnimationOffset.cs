/*
 * At Start, moves the named animation to a fraction of its length; for example, offset 0.5 starts
 * it halfway.
 */
using UnityEngine;

/// <summary>
/// Animation offset.
/// </summary>
public class AnimationOffset : MonoBehaviour
{
	public string animationName;
	public float offset;
	
	private void Start()
	{
		AnimationState state = animation[animationName];
		state.time = state.length * offset;  
	}
}
