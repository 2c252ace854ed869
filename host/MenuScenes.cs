using UnityEngine;

public static class MenuScenes
{
	public static void Register ()
	{
	}
}
