// Stand-in for Unity Analytics (UnityEngine.Cloud.Analytics): prints each call with its values
// instead of sending it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Cloud.Analytics {

	public static class UnityAnalytics {
		public static void StartSDK(string appId) {
			Console.WriteLine("analytics: StartSDK " + appId);
		}

		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) {
			Console.WriteLine("analytics: " + customEventName + " " + string.Join(", ", eventData.Select(e => e.Key + "=" + e.Value)));
		}
	}
}
