// Stand-in for UnityEngine.Debug: prints messages with the game time.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log (object message) { Print("", message); }
		public static void LogError (object message) { Print("ERROR ", message); }

		static void Print (string kind, object message)
		{
			System.Console.WriteLine("[" + Time.time.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture) + "] " + kind + message);
		}
	}
}
