using UnityEngine;

public static class PrototypeScenes
{
	public static void Register ()
	{
	}
}
