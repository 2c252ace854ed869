// Stand-in for part of the Prime31 Flurry plug-in: analytics calls are printed, nothing is sent.
using System.Collections.Generic;
using System.Linq;

public class FlurryBinding
{
	public static void startSession(string apiKey)
	{
		System.Console.WriteLine("[Flurry] startSession " + apiKey);
	}

	public static void logEvent(string eventName, bool isTimed)
	{
		System.Console.WriteLine("[Flurry] logEvent " + eventName + (isTimed ? " timed" : ""));
	}

	public static void logEventWithParameters(string eventName, Dictionary<string, string> parameters, bool isTimed)
	{
		string list = parameters == null ? "" : string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value));
		System.Console.WriteLine("[Flurry] logEventWithParameters " + eventName + " {" + list + "}" + (isTimed ? " timed" : ""));
	}
}
