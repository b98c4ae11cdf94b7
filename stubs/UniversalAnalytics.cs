// Stand-in for the analytics plug-in: the analytics service is not reached from here, so a
// screen view is printed. It sits in UnityEngine.Analytics, the namespace the scripts import.
namespace UnityEngine.Analytics
{
	public static class UniversalAnalytics
	{
		public static void LogScreenView(string screenName) => Debug.Log("screen view: " + screenName);
	}
}
