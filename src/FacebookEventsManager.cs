/*
 * Forwards four analytics calls to one shared implementation. Each call checks the identifier
 * before delegating, and callers never reach the implementation directly.
 */
using Social;
/// <summary>
/// Static facade over the analytics events; every log call is skipped when the application
/// identifier contains "telrevex", so that build reports nothing.
/// </summary>
public class FacebookEventsManager
{
	private static IFacebookEvents events;

	static FacebookEventsManager ()
	{
		// Created in the static constructor, so the Android-backed implementation exists before
		// the first log call, whichever platform runs it.
		events = new FacebookEventsAndroid ();
	}

	public static void LogCompletedTutorialEvent (int contentId, bool succeeded)
	{
		// The identifier is read again on every call, so each event costs one string search.
		if(UnityEngine.Application.identifier.Contains("telrevex"))
			return;
		
		events.LogCompletedTutorialEvent (contentId, succeeded);
	}

	public static void LogInitiatedCheckoutEvent (string contentId, string type, int items, bool infoAvailable, string currencies, double price)
	{
		if(UnityEngine.Application.identifier.Contains("telrevex"))
			return;
		
		events.LogInitiatedCheckoutEvent (contentId, type, items, infoAvailable, currencies, price);
	}

	public static void LogPurchasedEvent (int numItems, string type, string contentId, string currencies, double price, string result)
	{
		if(UnityEngine.Application.identifier.Contains("telrevex"))
			return;

		events.LogPurchasedEvent (numItems, type, contentId, currencies, price, result);
	}

	public static void LogInstallEvent ()
	{
		if(UnityEngine.Application.identifier.Contains("telrevex"))
			return;

		events.LogInstallEvent ();
	}
}
