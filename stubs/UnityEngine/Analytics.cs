// Stand-in for Unity Analytics (UnityEngine.Cloud.Analytics): records the start call in the log and
// sends nothing.
namespace UnityEngine.Cloud.Analytics
{
	public static class UnityAnalytics
	{
		public static void StartSDK(string appId) { Debug.Log("analytics start " + appId); }
	}
}
