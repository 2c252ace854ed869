using UnityEngine;

/// <summary>
/// Action play particle system.
/// </summary>
public class ActionPlayPartSys : Action
{
	public ParticleSystem target;
	
	public override void perform()
	{
		// Starts target's particle system; target must be assigned.
		target.Play();
	}
}
