// Stand-in for the MoPub ads plug-in, an ad service: each call only writes a log line; no network, no ad.
using UnityEngine;

public class MoPubAds {
	public static string _interstitialOnSelectionId = "interstitialOnSelection";
	public static string _locSelectionScene = "SelectionScene";
	public static string _interstitialOnExtra1 = "interstitialOnExtra1";
	public static string _locExtra1 = "Extra1";

	public static void loadAd (string adUnitId, string location) {
		Debug.Log("MoPubAds: load ad " + adUnitId + " at " + location);
	}

	public static void showAd (string adUnitId, string location) {
		Debug.Log("MoPubAds: show ad " + adUnitId + " at " + location);
	}

	public static void hideBanner (bool hide) {
		Debug.Log("MoPubAds: hide banner " + hide);
	}
}
