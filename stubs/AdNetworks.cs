// Stand-in for the Unity Ads, Heyzap and AppLovin plugins and AdMob's rewarded video: after Init, a
// load readies one ad and a show plays it.
using System;

public class VideoAdNetwork
{
	readonly string ad;
	protected bool initialized;
	bool ready;

	/// <summary>
	/// What the output line calls the ad, such as "Unity Ads video".
	/// </summary>
	public VideoAdNetwork (string ad)
	{
		this.ad = ad;
	}

	public void Init (string id)
	{
		initialized = true;
	}

	public void Load ()
	{
		if (initialized)
		{
			ready = true;
		}
	}

	public void Show ()
	{
		if (!ready)
		{
			return;
		}
		ready = false;
		Console.WriteLine ("[ads] " + ad + " shown");
	}
}

public class HeyzapAds : VideoAdNetwork
{
	public HeyzapAds () : base ("Heyzap interstitial")
	{
	}

	/// <summary>
	/// The test suite is a debug screen, not an ad: it opens whenever the network is initialized.
	/// </summary>
	public void ShowTestSuite ()
	{
		if (initialized)
		{
			Console.WriteLine ("[ads] Heyzap test suite shown");
		}
	}
}
