// Stand-in for Unity Analytics (UnityEngine.Cloud.Analytics): records the start call, sends nothing.
using System.Collections.Generic;

namespace UnityEngine.Cloud.Analytics
{
	public static class UnityAnalytics
	{
		// App ids passed to StartSDK, in order.
		public static readonly List<string> Started = new List<string>();

		public static void StartSDK(string appId) { Started.Add(appId); }
	}
}
