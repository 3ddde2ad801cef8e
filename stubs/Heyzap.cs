// Stand-in for the Heyzap plugin: after Init, a load readies one interstitial and a show plays it.
using System;

public class HeyzapAds
{
	bool initialized;
	bool ready;

	public void Init (string publisherId)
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
		Console.WriteLine ("[ads] Heyzap interstitial shown");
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
