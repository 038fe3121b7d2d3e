// Stand-in for the interstitial ad plug-in: no ad network is reachable, so it only logs what it would do.
using UnityEngine;

public class AdmobAd
{
	static readonly AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance() => instance;
	public void ShowInterstitialAd() => Debug.Log("AdmobAd.ShowInterstitialAd");
	public void LoadInterstitialAd(bool showWhenLoaded = false) => Debug.Log("AdmobAd.LoadInterstitialAd " + showWhenLoaded);
	public void DisableAd() => Debug.Log("AdmobAd.DisableAd");
}
