// Stand-in for the Localytics analytics SDK (the service is not rebuilt): it records each event tagged, with its attributes.
using System.Collections.Generic;

public class LocalyticsAndroid
{
	public static List<string> taggedEvents = new List<string>();
	public static List<Dictionary<string, string>> taggedAttributes = new List<Dictionary<string, string>>();

	public static void tagEventWithAttributes(string eventName, Dictionary<string, string> attributes)
	{
		taggedEvents.Add(eventName);
		taggedAttributes.Add(attributes);
	}
}
