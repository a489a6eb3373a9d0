// Stand-in for GoogleMobileAds.Api.RewardBasedVideoAd: the rewarded video singleton. LoadAd loads
// at once, or fails while a test has set NoNetwork; Show plays the video to the end (rewarded,
// then closed) unless the host or a test has set ViewerClosesEarly (closed only).
using System;

namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd
    {
        // Set only by the host or a test: the viewer closes the next videos before the end.
        public static bool ViewerClosesEarly;
        // Set only by a test: there is no network, so loads fail.
        public static bool NoNetwork;

        bool loaded;

        RewardBasedVideoAd()
        {
        }

        public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            if (NoNetwork)
            {
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "Network Error" });
                return;
            }
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded)
            {
                return;
            }
            loaded = false;
            bool early = ViewerClosesEarly;
            Console.WriteLine(early ? "[Ads] rewarded video shown, closed early" : "[Ads] rewarded video shown, watched to the end");
            if (!early)
            {
                OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
            }
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        // For the host and tests: a fresh instance (no handlers, nothing loaded) and the switches off.
        public static void Reset()
        {
            Instance = new RewardBasedVideoAd();
            ViewerClosesEarly = false;
            NoNetwork = false;
        }
    }
}
