// Stand-ins for the ad and analytics services (not the services): they show nothing and log
// what they are asked. No ad is ever ready.
using UnityEngine;

public static class MoPubAds
{
	public static string _interstitialOnStartId = "interstitialOnStart";
	public static string _interstitialOnSelectionId = "interstitialOnSelection";
	public static string _interstitialOnPause = "interstitialOnPause";

	public static void loadAd(string adUnitId) => Debug.Log("MoPub load " + adUnitId);

	public static void showAd(string adUnitId) => Debug.Log("MoPub show " + adUnitId);

	public static void show_unity_OR_Heyzapp() => Debug.Log("MoPub show Unity or Heyzap ad");
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void Start(string publisherId, int options) => Debug.Log("Heyzap start");
	}

	public static class HZIncentivizedAd
	{
		public static void Fetch() => Debug.Log("Heyzap fetch");
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize(string gameId) => Debug.Log("Unity Ads initialize");

		/// <summary>
		/// Always false here, unlike Unity Ads, whose IsReady reports whether the placement has an
		/// ad ready to show.
		/// </summary>
		public static bool IsReady(string placementId) => false;

		public static void Show(string placementId) => Debug.Log("Unity Ads show " + placementId);
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName) => Debug.Log("Analytics " + customEventName);
	}
}
