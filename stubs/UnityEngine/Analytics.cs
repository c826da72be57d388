// Stand-in for Unity Analytics (UnityEngine.Cloud.Analytics): starts nothing and sends nothing.
namespace UnityEngine.Cloud.Analytics
{
	public static class UnityAnalytics
	{
		public static void StartSDK(string appId) { }
	}
}
