// Stand-in for GoogleMobileAds.Api.InterstitialAd: LoadAd loads at once; Show prints that the ad
// was shown and closes it, after a click when the host or a test has set ViewerClicks.
using System;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        // Set only by the host or a test: the viewer clicks the next ads shown.
        public static bool ViewerClicks;

        bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded)
            {
                return;
            }
            loaded = false;
            bool click = ViewerClicks;
            Console.WriteLine(click ? "[Ads] interstitial shown, viewer clicked it" : "[Ads] interstitial shown");
            if (click)
            {
                OnAdLeavingApplication?.Invoke(this, EventArgs.Empty);
            }
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
