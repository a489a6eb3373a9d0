using UnityEngine;
using System;
using GoogleMobileAds.Api;

/// <summary>
/// Loads and shows rewarded and interstitial ads; it survives scene loads, so only one instance
/// should exist.
/// </summary>
public class AdmobController : MonoBehaviour {

    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;

    public bool videoHazir; //disaridan hazir oldugu anlasilabilsin diye public

    private bool reklamGosterilebilir; //belli bir sure boyunca gizlenip ekrana cikinca fast forward yapan reklam engellensin diye
    private int videoSayaci; //bir oyunda 6-7 video gosterince artik tekrar reklam yuklmesini engelle ve siradaki oyunu bekle
    private bool reklamaTiklandi;
    private bool rewardTamamlandi;

    void Start()
    {
        videoHazir = false;

        // Keeps ad state and event handlers across scene changes.
        DontDestroyOnLoad(gameObject);

        string appId = "YOUR_ADMOB_APP_ID";

        MobileAds.Initialize(appId);
        
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        // Called when an ad request has successfully loaded.
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        // Called when the user should be rewarded for watching a video.
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;

        // The rewarded video is requested at start, so videoHazir turns true once it has loaded.
        RequestRewardBasedVideo();

        InitializeInterstitial();

        // On the first run the flag is 0, so interstitials are held back for 60 s and the flag is
        // saved; on later runs they may show at once.
        if (reklamKayitOku() == 0)
        {
            Invoke("reklamBeklemeSuresiDoldu", 60);
            reklamKayit();
        }
        else
            reklamGosterilebilir = true;
        
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        // After 6 shows, loaded videos are no longer reported as ready.
        if(videoSayaci<6) //bir oyunda 6'dan fazla video izlenmisse artik tekrar yuklemesin
            videoHazir = true;

    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        videoHazir = false;//reklam oynamıyorken tekrar basmaya cebse diye
        // A failed load (no network, say) is requested again 10 s later.
        Invoke("RequestRewardBasedVideo", 10);
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // Requests the next video as soon as this one closes.
        RequestRewardBasedVideo(); //reklam kapanirken bir sonrakini cagir

        // rewardTamamlandi is set by the rewarded handler before close, so this tells a finished
        // video from one closed early.
        if (!rewardTamamlandi) //odul kazanilmadan (iptal victin) reklam kapandysa
            GameObject.Find("AracOrganize").GetComponent<MenuYonet>().videoKapatildi();

        // Reset so the next video starts out as not rewarded.
        rewardTamamlandi = false;
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        GameObject.Find("AracOrganize").GetComponent<MenuYonet>().videoIzlendiOnayi();
        rewardTamamlandi = true;
    }

    public void admobVideo()
    {
        if(rewardBasedVideo.IsLoaded())
        {
            videoHazir = false;
            // Counted toward the limit of 6 checked in HandleRewardBasedVideoLoaded.
            videoSayaci += 1;
            rewardBasedVideo.Show();
        }
        
    }

    public void RequestRewardBasedVideo()
    {
        string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder()
            .AddTestDevice("YOUR_TEST_DEVICE_ID")
            .Build();

        // Load the rewarded video ad with the request.
        rewardBasedVideo.LoadAd(request, adUnitId);
    }

    private void InitializeInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        interstitial = new InterstitialAd(adUnitId);

        
        interstitial.OnAdLeavingApplication += HandleOnAdLeavingApplication;
        interstitial.OnAdClosed += HandleOnAdClosed;
        loadAd();
    }
    private void loadAd()
    {
        AdRequest request = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID").Build();
        // Load an interstitial ad
        interstitial.LoadAd(request);
    }
    public void HandleOnAdLeavingApplication(object sender, EventArgs args)
    {
        // After a click no more interstitials are shown or reloaded, because both paths check this
        // flag and nothing in this class clears it.
        reklamaTiklandi = true;
    }

    public void HandleOnAdClosed(object sender, EventArgs args)
    {
        if(!reklamaTiklandi) //reklamda click olmadiysa kapatilirken bir sonraki reklami yeniden cagir
            loadAd();
    }

    public void admobInterstitial()
    {
        // Shows only when no ad has been clicked and at least 60 s have passed since the last
        // show.
        if (!reklamaTiklandi && reklamGosterilebilir)
        {
            if (interstitial.IsLoaded())
            {
                // Shown 0.8 s later; the cooldown starts now, so calls in between do nothing.
                Invoke("gecikmeliGoster", 0.8f);
                reklamGosterilebilir = false;
                Invoke("reklamBeklemeSuresiDoldu", 60);
            }
            else
                loadAd();
        }
    }
    private void gecikmeliGoster()
    {
        interstitial.Show();
    }

    private void reklamBeklemeSuresiDoldu()
    {
        reklamGosterilebilir = true;
    }
    
    private void reklamKayit()
    {
        PlayerPrefs.SetInt("IlkReklam", 1);
        PlayerPrefs.Save();
    }

    private int reklamKayitOku()
    {
        // Returns 0 when the key has never been saved.
        return PlayerPrefs.GetInt("IlkReklam");
    }
}
