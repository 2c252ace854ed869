using System;
using UnityEngine;

/// <summary>
/// Action.
/// </summary>
public abstract class Action : MonoBehaviour
{
	/// <summary>
	/// Called by ActionTrigger on every Action found under it.
	/// </summary>
	public abstract void perform();
}
