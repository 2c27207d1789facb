// Stand-in for the analytics plugin (AnalyticsHelper, Google Analytics): nothing is sent; every call is only logged.
using UnityEngine;

public static class AnalyticsHelper
{
	public static void Setup(string version)
	{
		Debug.Log("Analytics: setup " + version);
	}

	public static void SetupGoogleAnalytics(string trackingId, string debugTrackingId)
	{
		Debug.Log("Analytics: Google Analytics " + trackingId + " / " + debugTrackingId);
	}

	public static void StartLogging()
	{
		Debug.Log("Analytics: logging started");
	}

	public static void LogEvent(string category, string subCategory, string action, string label, int value)
	{
		Debug.Log("Analytics: " + category + " / " + subCategory + " / " + action + " / " + label + " = " + value);
	}
}
