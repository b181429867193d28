// Stand-in for the ad networks' manager: each call prints what was asked. A rewarded video counts
// as watched, so it sets "GetReward" as the network's callback does. Nothing sets "bundlePurchased".
using UnityEngine;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	void Ask(string what) { Debug.Log("Ad: " + what); }

	public void ShowBannerAtTop() { Ask("banner at top"); }
	public void ShowBannerAtBottom() { Ask("banner at bottom"); }
	public void HideBanner() { Ask("hide banner"); }
	public void ShowInterstitial() { Ask("interstitial"); }
	public void ShowUnityAddAndHeyzapp() { Ask("quit interstitial"); }
	public void ShowUnityHeyzappApplovin() { Ask("pause interstitial"); }
	public void ShowUnityAndAppLovin() { Ask("level clear interstitial"); }
	public void ShowHezappOrUnity() { Ask("level fail interstitial"); }

	public void ShowUnityRewardAndAppLovinReward()
	{
		Ask("rewarded video");
		PlayerPrefs.SetString("GetReward", "true");
	}
}
