using System;
using System.IO;
using System.Linq;
using System.Threading;
using Firebase.Analytics;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using static Oturum;

public class ReklamTestleri
{
    static readonly (string, object)[] Yuklu = { ("Kyt52", 0), ("Kyt51", 0), ("Kyt54", 5), ("Kyt55", 33) };
    static int Para { get { return Alan<int>(Menu, "kazanc"); } }
    static int MsjNo { get { return Alan<int>(Menu, "msjNo"); } }

    // How many interstitials the ad SDK showed while the commands ran (it prints one line each).
    static int Arakiler(params string[] komutlar)
    {
        TextWriter eski = Console.Out;
        var yazi = new StringWriter();
        Console.SetOut(yazi);
        try { foreach (string k in komutlar) K(k); }
        finally { Console.SetOut(eski); }
        return yazi.ToString().Split('\n').Count(s => s.Contains("interstitial shown"));
    }

    // From the map to the garage, the video button, watched to the end: 2000 more money.
    [Fact]
    public void HaritadanVideoIzleyen2000Kazanir()
    {
        Yeni(("Kyt10", 1), ("Kyt52", -1), ("Kyt61", 10000), ("Kyt62", 200), ("IlkReklam", 1));
        K("tikla BaslaButonu");
        K("bekle 30");
        K("tikla 15");
        K("tikla 109");
        K("bekle 2");
        K("tikla 14");
        Assert.Contains("2000 TL", K("ekran"));
        // The network drops as the video plays, so the next one fails to load; it is asked for
        // again and is ready once the network is back.
        RewardBasedVideoAd.NoNetwork = true;
        K("tikla 109");
        Assert.Equal(12000, Para);
        Assert.Equal("12000", Kayit("Kyt61"));
        Assert.Contains("2000 TL Kazandınız", K("ekran"));
        AdmobController reklam = GameObject.Find("AdmobObject").GetComponent<AdmobController>();
        Assert.False(reklam.videoHazir);
        RewardBasedVideoAd.NoNetwork = false;
        K("bekle 520");
        Assert.True(reklam.videoHazir);
    }

    // A first run holds interstitials back for a minute (the wait starts at the start screen);
    // after one is shown the next waits a minute; once one is clicked none is shown again.
    [Fact]
    public void AraReklamlarinZamanlamasi()
    {
        Yeni(("Kyt10", 1), ("Kyt52", -1), ("Kyt61", 10000), ("Kyt62", 200));
        Assert.Equal(0, Arakiler("tikla BaslaButonu", "bekle 30", "tikla StartButonu", "tikla 21", "bekle 50"));

        Yeni(("Kyt10", 1), ("Kyt52", -1), ("Kyt61", 10000), ("Kyt62", 200));
        K("bekle 3000");
        Assert.Equal(1, Arakiler("tikla BaslaButonu", "bekle 30", "tikla StartButonu", "bekle 50"));
        Assert.Equal(0, Arakiler("tikla 21", "bekle 50", "tikla 29", "tikla 21", "bekle 50"));
        K("reklam tikla acik");
        K("bekle 2900");
        Assert.Equal(1, Arakiler("tikla 29", "tikla 21", "bekle 50"));
        K("bekle 3000");
        Assert.Equal(0, Arakiler("tikla 29", "tikla 21", "bekle 50"));
    }

    // The easy delivery pays by video; closing the cancel-fee video early takes the fee.
    [Fact]
    public void KolayTeslimVeYuktenCaymaVideolari()
    {
        Surus(Yuklu);
        int navlun = Alan<int>(Menu, "navlun");
        Assert.True(navlun > 0);
        Alan<Transform>(Menu, "yukSecBut").gameObject.SetActive(true); // standing at the delivery station
        K("bekle 1");
        K("tikla 111");
        Assert.Equal(26, MsjNo);
        K("tikla 109");
        Assert.Equal(-1, Alan<int>(Menu, "yukNo"));
        Assert.Equal(10000 + navlun, Para);
        Assert.Contains(FirebaseAnalytics.Events, e => e.Parameter == "Yük Teslim Videosu");

        Surus(Yuklu);
        K("tikla 21");
        K("tikla 28");
        int bedel = Alan<int>(Menu, "memori");
        Assert.Equal((int)(navlun * 0.2f), bedel);
        K("tikla 109");
        Assert.Equal(31, MsjNo);
        K("reklam erken acik");
        K("tikla 109");
        Assert.Equal(-1, Alan<int>(Menu, "yukNo"));
        Assert.Equal(10000 - bedel, Para);
    }

    // The user id is drawn once, kept in the save and given to analytics; the money,
    // gallery visit, new truck and the video's reason are sent.
    [Fact]
    public void KullaniciKimligiVeOlaylar()
    {
        Surus(("Kyt61", 200000));
        int id = PlayerPrefs.GetInt("KullaniciID");
        Assert.NotEqual(0, id);
        Assert.True(SpinWait.SpinUntil(() => FirebaseAnalytics.UserId != null, 5000));
        Assert.Equal(id.ToString(), FirebaseAnalytics.UserId);
        Assert.True(FirebaseAnalytics.CollectionEnabled);
        Assert.Contains(new LoggedEvent("SMCustom", "Kazanc", 200000), FirebaseAnalytics.Events);

        K("tikla 20");
        K("bekle 70");
        K("cagir GaleriyiGezMsj1");
        K("tikla 109");
        K("tikla 46");
        K("tikla 109");
        Assert.Equal(29, MsjNo);
        int fiyat = Alan<int>(Menu, "arFiyati"), eski = Alan<int>(Menu, "mevArcDegeri");
        K("tikla 109");
        K("bekle 20");
        Assert.Equal(200000 + eski - fiyat + fiyat / 20, Para);
        Assert.Equal(new[] { "GaleriyeGirdi", "YeniCekiciAldi", "Çekici İndirimi Videosu" },
            FirebaseAnalytics.Events.Skip(1).Select(e => e.Parameter));
        Assert.Equal(Q.arac, FirebaseAnalytics.Events[2].Value);

        Oyun.Baslat();
        Assert.Equal(id, PlayerPrefs.GetInt("KullaniciID"));
        Assert.True(SpinWait.SpinUntil(() => FirebaseAnalytics.UserId == id.ToString(), 5000));
    }
}
