// Stand-in for part of the Unity engine: the Space enum (world or local axes).
namespace UnityEngine
{
	public enum Space
	{
		World = 0,
		Self = 1
	}
}
