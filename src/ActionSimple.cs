using UnityEngine;

/// <summary>
/// Action simple.
/// </summary>
public class ActionSimple : Action
{
	/// <summary>
	/// Does nothing when performed.
	/// </summary>
	public override void perform(){
		
	}
}
