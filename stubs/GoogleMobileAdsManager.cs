// Stand-in for the Google Mobile Ads (AdMob) interstitial manager: loads and shows no real ad, only
// prints with Debug.Log what it would do.
using UnityEngine;

public class GoogleMobileAdsManager : MonoBehaviour {

	private bool loaded;

	public void RequestInterstitial() {
		loaded = true;
		Debug.Log("Ads: interstitial requested and loaded");
	}

	/// <summary>
	/// Shows the loaded interstitial; another must be requested before the next can show.
	/// </summary>
	public void ShowInterstitial() {
		if (!loaded) {
			Debug.Log("Ads: no interstitial loaded to show");
			return;
		}
		loaded = false;
		Debug.Log("Ads: interstitial shown");
	}
}
