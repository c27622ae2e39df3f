// Stand-in for the Unity Ads rewarded ad service (UnityEngine.Advertisements): no ad network is
// reachable here, so no ad is ever ready by itself; only a test's own call makes one ready.
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		internal static bool ready;

		public static bool isSupported { get { return true; } }

		public static void Initialize (string appId, bool testMode) { Debug.Log("Ads initialized for " + appId); }

		public static bool IsReady () { return ready; }

		public static void Show () {
			ready = false;
			Debug.Log("Rewarded ad shown");
		}
	}
}
