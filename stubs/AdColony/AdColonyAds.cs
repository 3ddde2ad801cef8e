// Stand-in for the AdColony plugin: a request in a configured zone makes an ad arrive at once; a shown ad is used up.
using System;
using System.Collections.Generic;

namespace AdColony
{
	public class AdColonyAds : IAds
	{
		/// <summary>
		/// Raised by RequestInterstitialAd with the new ad, before it returns. A zone that was not
		/// configured gets no ad.
		/// </summary>
		public event Action<InterstitialAd> InterstitialArrived;

		string[] zoneIds = new string[0];
		AppOptions appOptions;
		/// <summary>
		/// Ads that arrived and are not yet shown, cancelled or destroyed.
		/// </summary>
		readonly List<InterstitialAd> ready = new List<InterstitialAd> ();
		int adCount;

		public void Configure (string appId, AppOptions options, params string[] zoneIds)
		{
			appOptions = options;
			this.zoneIds = zoneIds;
		}

		public string GetSDKVersion ()
		{
			return "stand-in";
		}

		public void RequestInterstitialAd (string zoneId, AdOptions adOptions)
		{
			if (Array.IndexOf (zoneIds, zoneId) < 0)
			{
				return;
			}
			adCount++;
			InterstitialAd ad = new InterstitialAd (adCount.ToString (), zoneId);
			ready.Add (ad);
			InterstitialArrived?.Invoke (ad);
		}

		public Zone GetZone (string zoneId)
		{
			return Array.IndexOf (zoneIds, zoneId) < 0 ? null : new Zone ();
		}

		/// <summary>
		/// No user id is ever set, so there is none.
		/// </summary>
		public string GetUserID ()
		{
			return null;
		}

		public void SetAppOptions (AppOptions options)
		{
			appOptions = options;
		}

		public AppOptions GetAppOptions ()
		{
			return appOptions;
		}

		/// <summary>
		/// There is no server, so messages and purchases go nowhere.
		/// </summary>
		public void SendCustomMessage (string type, string content)
		{
		}

		public void LogInAppPurchase (string transactionId, string productId, int purchasePriceMicro, string currencyCode)
		{
		}

		public void ShowAd (InterstitialAd ad)
		{
			if (ready.Remove (ad))
			{
				Console.WriteLine ("[ads] AdColony interstitial shown");
			}
		}

		public void CancelAd (InterstitialAd ad)
		{
			ready.Remove (ad);
		}

		public void DestroyAd (string id)
		{
			ready.RemoveAll (ad => ad.Id == id);
		}
	}
}
