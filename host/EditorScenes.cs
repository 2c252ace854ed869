using UnityEngine;

public static class EditorScenes
{
	public static void Register ()
	{
	}
}
