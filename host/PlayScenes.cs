using UnityEngine;

public static class PlayScenes
{
	public static void Register ()
	{
	}
}
