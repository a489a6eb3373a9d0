using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Oturum;

public class GaleriTestleri
{
    // The engine running near the showroom, as the developer key l finds it, then into it.
    static void GaleriyeGir()
    {
        K("tikla 20");
        for (int i = 0; i < 200 && Q.start != 3; i++) K("bekle 1");
        K("cagir GaleriyiGezMsj1");
        K("tikla 109");
    }

    static string Metin(string ad) { return Alan<Text>(Menu, ad).text; }
    static int Para { get { return Alan<int>(Menu, "kazanc"); } }
    static int Fiyat { get { return Alan<int>(Menu, "arFiyati"); } }

    // The showroom fills once, shows the first truck, browses, shows the sums and, after the
    // discount video, buys: money and saves follow, the old truck goes, the new one stands by the
    // showroom and driving goes on.
    [Fact]
    public void GaleridenCekiciAlinir()
    {
        Surus();
        GameObject eski = Cekici.gameObject;
        GaleriyeGir();
        Assert.Equal(18, Q.ekrNo);
        Assert.Null(GameObject.Find("Showroom"));
        Transform galeri = GameObject.Find("GaleriTamam").transform;
        Assert.Equal(6, Enumerable.Range(0, 6).Count(i => GameObject.Find("GlCekici" + i) != null));
        Assert.Contains("Mercedes Actros", Metin("metinA"));
        Assert.Contains(" HP", Metin("metinC"));
        // Browses to a truck that carries the exhaust smoke.
        int[] modeller = Alan<int[]>(Menu, "galCekNo");
        int alt = System.Array.FindIndex(modeller, n => n >= 1 && n <= 3);
        for (int i = 0; i < alt; i++) K("tikla 47");
        Assert.Equal(alt, Alan<int>(Menu, "alternatif"));
        int yeni = modeller[alt], fiyat = Fiyat;
        K("tikla 46");
        Assert.Contains(" 92 000 Tl", Metin("metinC"));
        K("tikla 109");
        K("tikla 109");
        K("bekle 30");
        Assert.Equal(10000 + 92000 - fiyat + (int)(fiyat * 0.05f), Para);
        Assert.Equal(Para.ToString(), Kayit("Kyt61"));
        Assert.Equal(yeni.ToString(), Kayit("Kyt50"));
        Assert.Equal(GameObject.Find("GlCekici" + alt).GetComponentInChildren<KamyonNitelikleri>().renkOku().ToString(), Kayit("Kyt70"));
        Assert.True(eski == null);
        Assert.Equal(yeni, Q.arac);
        Assert.True(Vector3.Distance(Cekici.transform.position, galeri.position) < 80f);
        Assert.Equal(12, Q.ekrNo);
        Assert.Equal(Cekici.transform, GameObject.Find("Egzoz0").transform.parent);
        K("tikla 20");
        K("bekle 100");
        K("bas 1");
        K("bekle 100");
        Assert.True(Q.hiz > 1f);

        // A later purchase with the video declined costs the full price the sums showed: the
        // first video's discount is not given again.
        K("birak 1");
        K("bas 2");
        K("bekle 300");
        K("birak 2");
        K("cagir GaleriyiGezMsj1");
        K("tikla 109");
        if (Alan<int>(Menu, "alternatif") == alt) K("tikla 47");
        K("tikla 46");
        int kalan = Para + Alan<int>(Menu, "mevArcDegeri") - Fiyat;
        Assert.Contains((string)Cagir(Menu, "sf", kalan), Metin("metinC"));
        K("tikla 109");
        K("tikla 30");
        K("bekle 30");
        Assert.Equal(kalan, Para);
    }

    // Price colour, the 95 % limit while a video is ready, closing the video early, the limit
    // without a video, and a purchase without one: money plus trade-in (from the distance
    // driven) less the price, and the distance starts again for the new truck.
    [Fact]
    public void SatinAlmaKurallari()
    {
        Surus(("Kyt65", 20000000));
        GaleriyeGir();
        Assert.Equal(90000, Alan<int>(Menu, "mevArcDegeri"));
        K("tikla 47"); K("tikla 45");
        int p = Fiyat;
        Ata(Menu, "kazanc", (int)(p * 0.95f) - 90000 - 100);
        K("tikla 47"); K("tikla 45");
        Assert.Contains("#ff0000", Metin("metinC"));
        K("tikla 46");
        Assert.Contains("yeterli değil", Metin("metinA"));
        Assert.Equal("Ekranda yok: 109", Oyun.Komut("tikla 109"));

        Ata(Menu, "kazanc", (int)(p * 0.95f) - 90000 + 100);
        int para = Para;
        K("tikla 47"); K("tikla 45");
        Assert.Contains("#00ff00", Metin("metinC"));
        K("tikla 46");
        Assert.Contains("Yeni Çekici", Metin("metinA"));
        K("tikla 109");
        Assert.Equal(28, Alan<int>(Menu, "msjNo"));
        AdmobController admob = GameObject.Find("AdmobObject").GetComponent<AdmobController>();
        Ata(admob, "videoSayaci", 5);
        RewardBasedVideoAd.ViewerClosesEarly = true;
        try { K("tikla 109"); }
        finally { RewardBasedVideoAd.ViewerClosesEarly = false; }
        K("bekle 30");
        Assert.Equal(para, Para);
        Assert.Equal(0, Q.arac);
        Assert.Equal(18, Q.ekrNo);

        // The sixth video was the last: without one the full price is needed.
        Assert.False(admob.videoHazir);
        K("tikla 46");
        Assert.Contains("yeterli değil", Metin("metinA"));
        Ata(Menu, "kazanc", p - 90000 + 1000);
        K("tikla 46");
        K("tikla 109");
        K("tikla 109");
        K("bekle 30");
        Assert.Equal(1000, Para);
        Assert.Equal("0", Kayit("Kyt65"));
        Assert.Equal("20000000", Kayit("Kyt66"));
        K("tikla 21");
        Assert.Equal("0", Kayit("Kyt65"));
        Assert.Equal(92000, Alan<int>(Menu, "mevArcDegeri"));
    }
}
