// Stand-in for UnityEngine.Time: frame and fixed-step timing, with the frame length set by the host so runs repeat exactly.
namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Length of one frame in seconds, set by the host.</summary>
		public static float frameLength = 1f / 60f;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		internal static bool inFixedStep;
		static float frameDelta, levelStart, elapsed, unscaled;

		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime * timeScale : frameDelta; } }
		public static float unscaledDeltaTime { get { return frameLength; } }
		public static float time { get { return elapsed; } }
		public static float timeSinceLevelLoad { get { return elapsed - levelStart; } }
		public static float realtimeSinceStartup { get { return unscaled; } }

		internal static void BeginFrame ()
		{
			frameDelta = frameLength * timeScale;
			elapsed += frameDelta;
			unscaled += frameLength;
		}

		internal static void OnLevelLoaded () { levelStart = elapsed; }

		internal static void Reset ()
		{
			frameDelta = levelStart = elapsed = unscaled = 0f;
			timeScale = 1f;
			inFixedStep = false;
		}
	}
}
