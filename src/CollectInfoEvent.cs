using System.Collections.Generic;
using UnityEngine.Analytics;

/// <summary>
/// Sends analytics events named after their type.
/// </summary>
public class CollectInfoEvent
{
    public enum EventType
    {
        Power_Less,
        Coin_Less,
    }

    /// <summary>
    /// The array is key, value, key, value...
    /// </summary>
    public static void SendEvent(EventType type, string[] keyValues)
    {
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        for (int i = 0; i + 1 < keyValues.Length; i += 2)
        {
            eventData[keyValues[i]] = keyValues[i + 1];
        }
        Analytics.CustomEvent(type.ToString(), eventData);
    }
}
