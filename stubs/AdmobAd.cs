// Stand-in for the AdMob interstitial ad plugin (AdmobAd): no ad network is reached; it prints what
// the player would see.
using UnityEngine;

public class AdmobAd {
	static AdmobAd instance;
	bool loaded;

	public static AdmobAd Instance () {
		if (instance == null) instance = new AdmobAd();
		return instance;
	}

	public void LoadInterstitialAd (bool load) {
		loaded = true;
		Debug.Log("Interstitial ad requested");
	}

	/// <summary>Shows the loaded interstitial and uses it up; without one nothing shows.</summary>
	public void ShowInterstitialAd () {
		if (!loaded) return;
		loaded = false;
		Debug.Log("Interstitial ad shown");
	}
}
