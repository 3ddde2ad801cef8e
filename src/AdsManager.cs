using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Made on first use and kept for the whole run. Every ad starts hidden, and a show or hide that
/// comes before its network's init does nothing.
/// </summary>
public class AdsManager {
	static AdsManager instance;
	public static AdsManager Instance
	{
		get
		{
			if (instance == null)
				instance = new AdsManager ();
			return instance;
		}
	}

	/// <summary>
	/// Read by initAdmobBanner: the banner sits top left when set, top centre otherwise.
	/// </summary>
	public static bool BannerAtLeft;

	IBannerClient banner;
	IInterstitialClient interstitial;
	INativeExpressAdClient smallNative;
	INativeExpressAdClient mediumNative;
	INativeExpressAdClient largeNative;

	AdColony.IAds adColony;
	string adColonyZoneId;
	/// <summary>
	/// The AdColony ad that arrived and is not shown yet, null while none has.
	/// </summary>
	AdColony.InterstitialAd adColonyAd;

	readonly VideoAdNetwork unityAds = new VideoAdNetwork ("Unity Ads video");
	readonly HeyzapAds heyzap = new HeyzapAds ();
	readonly VideoAdNetwork appLovin = new VideoAdNetwork ("AppLovin interstitial");
	readonly VideoAdNetwork appLovinRewarded = new VideoAdNetwork ("AppLovin rewarded video");
	readonly VideoAdNetwork rewardedVideo = new VideoAdNetwork ("AdMob rewarded video");

	AdsManager ()
	{
	}

	public void initAdmobBanner(string id)
	{
		banner = new AdMobClient ();
		banner.CreateBannerView (id, AdSize.Banner, BannerAtLeft ? AdPosition.TopLeft : AdPosition.Top);
		banner.LoadAd (new AdRequest ());
	}

	public void initAdmobInterstitial(string id)
	{
		interstitial = new AdMobClient ();
		interstitial.CreateInterstitialAd (id);
		interstitial.LoadAd (new AdRequest ());
	}

	public void initSmallNativeAd(string id, int width, int height, AdPosition position)
	{
		smallNative = new AdMobClient ();
		smallNative.CreateNativeExpressAdView (id, new AdSize (width, height), position);
		smallNative.LoadAd (new AdRequest ());
	}

	public void initMediumNativeAd(string id, int width, int height, AdPosition position)
	{
		mediumNative = new AdMobClient ();
		mediumNative.CreateNativeExpressAdView (id, new AdSize (width, height), position);
		mediumNative.LoadAd (new AdRequest ());
	}

	public void initLargeNativeAd(string id, int width, int height, AdPosition position)
	{
		largeNative = new AdMobClient ();
		largeNative.CreateNativeExpressAdView (id, new AdSize (width, height), position);
		largeNative.LoadAd (new AdRequest ());
	}

	public void showBanner()
	{
		banner?.ShowBannerView ();
	}

	public void hideBanner()
	{
		banner?.HideBannerView ();
	}

	/// <summary>
	/// Takes "small", "medium" or "large"; any other name shows nothing.
	/// </summary>
	public void showNativeAds(string size)
	{
		switch (size)
		{
		case "small":
			smallNative?.ShowNativeExpressAdView ();
			break;
		case "medium":
			mediumNative?.ShowNativeExpressAdView ();
			break;
		case "large":
			largeNative?.ShowNativeExpressAdView ();
			break;
		}
	}

	public void hideSmallNativeAd()
	{
		smallNative?.HideNativeExpressAdView ();
	}

	public void hideMediumNativeAd()
	{
		mediumNative?.HideNativeExpressAdView ();
	}

	public void hideLargeNativeAd()
	{
		largeNative?.HideNativeExpressAdView ();
	}

	/// <summary>
	/// Shows the interstitial if one is loaded, then loads the next one.
	/// </summary>
	public void ShowInterstitail()
	{
		if (interstitial == null)
			return;
		if (interstitial.IsLoaded ())
			interstitial.ShowInterstitial ();
		interstitial.LoadAd (new AdRequest ());
	}

	public void initAdcolonyAds(string zoneId, string appId)
	{
		AdColony.AdColonyAds ads = new AdColony.AdColonyAds ();
		ads.InterstitialArrived += ad => adColonyAd = ad;
		adColony = ads;
		adColonyZoneId = zoneId;
		adColony.Configure (appId, new AdColony.AppOptions (), zoneId);
		adColony.RequestInterstitialAd (zoneId, new AdColony.AdOptions ());
	}

	/// <summary>
	/// Shows the AdColony ad that arrived, if any, then requests the next one.
	/// </summary>
	public void showAdcolonyAD()
	{
		if (adColonyAd == null)
			return;
		adColony.ShowAd (adColonyAd);
		adColonyAd = null;
		adColony.RequestInterstitialAd (adColonyZoneId, new AdColony.AdOptions ());
	}

	public void InitUnityadd(string id)
	{
		unityAds.Init (id);
		unityAds.Load ();
	}

	/// <summary>
	/// The game never loads Unity Ads or Heyzap ads itself, so each show loads the next one.
	/// </summary>
	public void ShowUnityADS()
	{
		unityAds.Show ();
		unityAds.Load ();
	}

	public void InitHeyzap(string id)
	{
		heyzap.Init (id);
		heyzap.Load ();
	}

	public void heyzapShow()
	{
		heyzap.Show ();
		heyzap.Load ();
	}

	public void showTestSuite()
	{
		heyzap.ShowTestSuite ();
	}

	public void InitAppLovin(string sdkKey)
	{
		appLovin.Init (sdkKey);
		appLovinRewarded.Init (sdkKey);
	}

	public void LoadAppLovin()
	{
		appLovin.Load ();
	}

	public void ShowAppLovin()
	{
		appLovin.Show ();
	}

	public void LoadApLovinRewardedVideo()
	{
		appLovinRewarded.Load ();
	}

	public void ShowApLovinRewardedVideo()
	{
		appLovinRewarded.Show ();
	}

	public void RequestRewardBasedVideo(string id)
	{
		rewardedVideo.Init (id);
		rewardedVideo.Load ();
	}

	public void ShowRewardBasedVideo()
	{
		rewardedVideo.Show ();
	}

	public void QuitAD()
	{
		hideBanner ();
		showNativeAds ("large");
	}

	public void PauseAD()
	{
		showBanner ();
		showNativeAds ("large");
	}

	public void LevelFailAd()
	{
		ShowInterstitail ();
		showBanner ();
		showNativeAds ("large");
	}

	public void LevelCompleteAD()
	{
		ShowInterstitail ();
		showBanner ();
		showNativeAds ("large");
	}
}
