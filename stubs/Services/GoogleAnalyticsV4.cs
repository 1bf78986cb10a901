// Stand-in for Google Analytics' GoogleAnalyticsV4 component: events printed as `analytics: CATEGORY | ACTION | LABEL | VALUE`.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        System.Console.WriteLine("analytics: " + eventCategory + " | " + eventAction + " | " + eventLabel + " | " + value);
    }
}
