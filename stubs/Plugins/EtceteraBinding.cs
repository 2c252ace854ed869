// Stand-in for part of the Prime31 Etcetera plug-in: the review prompt is printed, not shown.
public class EtceteraBinding
{
	/// Asks once the app has been launched often enough and enough hours have passed.
	public static void askForReview(int launchesUntilPrompt, int hoursUntilFirstPrompt, string title, string message, string iTunesUrl)
	{
		System.Console.WriteLine("[Etcetera] askForReview {launchesUntilPrompt=" + launchesUntilPrompt + ", hoursUntilFirstPrompt="
			+ hoursUntilFirstPrompt + ", title=" + title + ", message=" + message + ", iTunesUrl=" + iTunesUrl + "}");
	}

	/// Asks straight away.
	public static void askForReview(string title, string message, string iTunesUrl)
	{
		System.Console.WriteLine("[Etcetera] askForReview {title=" + title + ", message=" + message + ", iTunesUrl=" + iTunesUrl + "}");
	}
}
