// Stand-in for the ad network's manager: keeps whether the banner and the interstitial are showing
// and prints a line for each call. No ad network is reached.
using UnityEngine;

public class AdsManager
{
	static AdsManager shared;
	public bool bannerShowing;
	public bool interstitialShowing;

	public static AdsManager SharedObject()
	{
		if (shared == null) shared = new AdsManager();
		return shared;
	}

	public void ShowBanner() { bannerShowing = true; Debug.Log("ad: banner shown"); }
	public void HideBanner() { bannerShowing = false; Debug.Log("ad: banner hidden"); }
	public void ShowAdmobInterstitial() { interstitialShowing = true; Debug.Log("ad: interstitial shown"); }
	public void HideAdmobInterstitial() { interstitialShowing = false; Debug.Log("ad: interstitial hidden"); }
}
