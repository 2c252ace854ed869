using UnityEngine;

public static class ToyScenes
{
	public static void Register ()
	{
	}
}
