// Stand-in for the AppLovin plugin: after Init, each load readies one interstitial or rewarded video and a show plays it.
using System;

public class AppLovinAds
{
	bool initialized;
	bool interstitialReady;
	bool rewardedVideoReady;

	public void Init (string sdkKey)
	{
		initialized = true;
	}

	public void Load ()
	{
		if (initialized)
		{
			interstitialReady = true;
		}
	}

	public void Show ()
	{
		if (!interstitialReady)
		{
			return;
		}
		interstitialReady = false;
		Console.WriteLine ("[ads] AppLovin interstitial shown");
	}

	public void LoadRewardedVideo ()
	{
		if (initialized)
		{
			rewardedVideoReady = true;
		}
	}

	public void ShowRewardedVideo ()
	{
		if (!rewardedVideoReady)
		{
			return;
		}
		rewardedVideoReady = false;
		Console.WriteLine ("[ads] AppLovin rewarded video shown");
	}
}
