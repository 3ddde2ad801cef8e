// Stand-in for the Google Mobile Ads plugin's rewarded video: a load readies one video and a show plays it.
using System;

namespace GoogleMobileAds.Api
{
    public class RewardedVideoAd
    {
        private bool loaded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = true;
        }

        public void Show()
        {
            if (!loaded)
            {
                return;
            }

            loaded = false;
            Console.WriteLine("[ads] AdMob rewarded video shown");
        }
    }
}
