// Stand-in for the Unity Ads plugin: after Init, a load readies one video and a show plays it.
using System;

public class UnityAdsVideo
{
	bool initialized;
	bool ready;

	public void Init (string gameId)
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
		Console.WriteLine ("[ads] Unity Ads video shown");
	}
}
