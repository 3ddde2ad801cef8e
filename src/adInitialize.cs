/*
 * Sets up every ad network through AdsManager once per app run, using ids and native ad sizes
 * taken from inspector fields. It also exposes parameterless wrappers that forward to AdsManager,
 * so UI events can load, show or hide each ad type. The static initializeOnce flag stops a later
 * Awake, such as after a scene reload, from repeating the setup.
 */
using UnityEngine;

public class adInitialize : MonoBehaviour {
[SerializeField]
	string BannerId;
	[SerializeField]
	string InterstitialId;
	[SerializeField]
	string unityid;
	[SerializeField]
	string heyzappid;
	[SerializeField]
	string admobRewardedVideo;
	/// <summary>
	/// Static, so it outlives scene loads; Awake clears it after the first complete setup.
	/// </summary>
	public static bool initializeOnce = true;
	public string adcolonyZoneID;
	public string adcolonyAppID;
	[SerializeField]
	string AppLovin_sdk_Key = "YOUR_APPLOVIN_SDK_KEY";

	public string smallNativeID;
	public string mediumNativeID;
	public string largeNativeID;
	public GoogleMobileAds.Api.AdPosition smallNativePosition;
	public GoogleMobileAds.Api.AdPosition mediumNativePosition;
	public GoogleMobileAds.Api.AdPosition largeNativePosition;

	/// <summary>
	/// Sizes are declared height first but passed width first below, so the small ad goes out as
	/// 280 by 80.
	/// </summary>
	public int smallheight = 80;
	public int smallwidth = 280;

	public int mediumheight = 132;
	public int mediumwidth = 280;

	public int largeheight = 250;
	public int largewidth = 280;
	// Use this for initialization
	void Awake () 
	{
		// Resets the global time scale, which a previous scene may have left at 0.
		Time.timeScale = 1;

		if(initializeOnce)
		{
			AdsManager.BannerAtLeft = true;
			AdsManager.Instance.initAdmobBanner(BannerId);
			AdsManager.Instance.initAdmobInterstitial(InterstitialId);
			AdsManager.Instance.InitUnityadd (unityid);
			AdsManager.Instance.InitHeyzap (heyzappid);
			AdsManager.Instance.InitAppLovin (AppLovin_sdk_Key);
			AdsManager.Instance.LoadAppLovin ();
			AdsManager.Instance.initAdcolonyAds(adcolonyZoneID,adcolonyAppID);

			// Width comes before height in all three calls: 280 by 80, 280 by 132 and 280 by 250
			// with the default values.
			AdsManager.Instance.initSmallNativeAd(smallNativeID,smallwidth,smallheight,smallNativePosition);
			AdsManager.Instance.initMediumNativeAd(mediumNativeID,mediumwidth,mediumheight,mediumNativePosition);
			AdsManager.Instance.initLargeNativeAd(largeNativeID,largewidth,largeheight,largeNativePosition);

			AdsManager.Instance.LoadApLovinRewardedVideo();

			// Cleared only after every call above returns. If one throws, the flag stays true and
			// the next Awake repeats the whole setup.
			initializeOnce = false;
		}
	
	}

	public void adcolonyShow()
	{
		AdsManager.Instance.showAdcolonyAD();
	}
	/// <summary>
	/// The only place the rewarded ad id is passed; showAdmobRewarded passes none.
	/// </summary>
	public void requestAdmobRewarded()
	{
		AdsManager.Instance.RequestRewardBasedVideo (admobRewardedVideo);
	}
	public void showAdmobRewarded()
	{
		AdsManager.Instance.ShowRewardBasedVideo ();
	}
	/// <summary>
	/// The string picks the native ad size; the three wrappers use small, medium and large.
	/// </summary>
	public void showSmallNativeAd()
	{
		AdsManager.Instance.showNativeAds ("small");
	}
	public void showmediumNativeAd()
	{
		AdsManager.Instance.showNativeAds ("medium");
	}
	public void showlargeNativeAd()
	{
		AdsManager.Instance.showNativeAds ("large");
	}
	public void showAdmobBanner()
	{
		AdsManager.Instance.showBanner ();
	}
	public void hideSmallNativeAd()
	{
		AdsManager.Instance.hideSmallNativeAd ();
	}
	public void hideMediumNativeAd()
	{
		AdsManager.Instance.hideMediumNativeAd ();
	}
	public void hideLargeNativeAd()
	{
		AdsManager.Instance.hideLargeNativeAd ();
	}
	public void hideAdmobBanner()
	{
		AdsManager.Instance.hideBanner ();
	}
	public void showAdmobInterstitial()
	{
		AdsManager.Instance.ShowInterstitail ();
	}
	public void showUnityAD()
	{
		AdsManager.Instance.ShowUnityADS ();
	}
	public void showApplovin()
	{
		AdsManager.Instance.ShowAppLovin ();
	}
	public void loadApplovin()
	{
		AdsManager.Instance.LoadAppLovin ();
	}
	public void showRewardedApplovin()
	{
		AdsManager.Instance.ShowApLovinRewardedVideo ();
	}
	public void showHeyzap()
	{
		AdsManager.Instance.heyzapShow ();
	}
	public void showTestSuite()
	{
		AdsManager.Instance.showTestSuite ();
	}
}
