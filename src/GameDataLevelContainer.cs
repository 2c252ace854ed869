using UnityEngine;

/// <summary>
/// Saved progress of one level.
/// </summary>
public class GameDataLevelContainer
{
	/// <summary>
	/// reachedTime of a level never finished, so any run beats it.
	/// </summary>
	public const float NO_TIME = float.MaxValue;

	public bool isLocked = true;
	public bool isReached;
	public float reachedTime = NO_TIME;
	public int numberOfFruits;
}
