using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Oturum;

public class YakitAyarTestleri
{
    // The truck rolls into the station nearest the start (or back out of it), where a player
    // driving there ends up.
    static PompaSensorScript Gir(bool icine = true)
    {
        PompaSensorScript p = StandIn.Engine.AllObjects().Where(g => g.activeInHierarchy)
            .Select(g => g.GetComponent<PompaSensorScript>()).First(s => s != null);
        Cekici.transform.position = p.transform.position + Vector3.up + (icine ? Vector3.zero : Vector3.forward * 60f);
        K("bekle 5");
        return p;
    }

    static string Mesaj(string ad) { return Alan<Text>(Menu, ad).text; }
    static int Para { get { return Alan<int>(Menu, "kazanc"); } }
    static float Fiyat { get { return Alan<float>(Menu, "brFiyat"); } }
    static float Litre { get { return Alan<float>(Menu, "alinanLt"); } }
    static string[] Secenekler { get { return Enumerable.Range(1, 5).Select(i => GameObject.Find("SecenekText" + i).GetComponent<Text>().text).ToArray(); } }

    // How many road pieces the streamed stretch spans.
    static int Erim()
    {
        mapManager m = GameObject.Find("YonetimMerkezi").GetComponent<mapManager>();
        return Mathf.Abs(Alan<int>(m, "endPoint2") - Alan<int>(m, "endPoint1"));
    }

    // Driving into a station: its signs show prices and the pump menu the diesel price; the pump
    // fills the tank and the figures follow; driving out pays, saves and says so.
    [Fact]
    public void IstasyondaYakitAlinir()
    {
        Surus(("Kyt62", 50));
        K("tikla 20");
        K("bekle 60");
        PompaSensorScript p = Gir();
        float fiyat = Fiyat;
        Assert.Equal(2, Q.petrol);
        Assert.Equal(fiyat.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), p.dizel.GetComponent<TextMesh>().text);
        Assert.All(new[] { p.dizel2, p.euroDizel, p.benzin, p.lpg2 }, t => Assert.Matches(@"^\d\.\d\d$", t.GetComponent<TextMesh>().text));
        Assert.Equal("0\n0\n" + fiyat, Mesaj("metinB"));

        K("bas 6");
        K("bekle 99");
        K("birak 6");
        float lt = Litre;
        Assert.Equal(7f, lt, 1);
        Assert.Equal(Mathf.Round(fiyat * lt * 100f) / 100f + "\n" + Mathf.Round(lt * 100f) / 100f + "\n" + fiyat, Mesaj("metinB"));
        Assert.True(Q.yakit > 56f);

        K("bas 1");
        K("bekle 600");
        Assert.Equal(10000 - (int)(lt * fiyat), Para);
        Assert.Equal(Para.ToString(), Kayit("Kyt61"));
        Assert.Equal(((int)Q.yakit).ToString(), Kayit("Kyt62"));
        Assert.Contains("Ödeme yapıldı", Mesaj("metinA"));
    }

    // Payment is litres times price cut to whole money (0.28 L at about 6 is 1), 0.2 L or less is
    // not paid (and stays on the meter), and the pump stops at a full tank.
    [Fact]
    public void OdemeKesilirDepoTasmaz()
    {
        Surus(("Kyt62", 299));
        Gir();
        K("bas 6");
        K("bekle 3");
        K("birak 6");
        Assert.Equal(0.28f, Litre, 3);
        K("tikla 109");
        Assert.Equal(9999, Para);

        Gir(false);
        Gir();
        K("bas 6");
        K("birak 6");
        Gir(false);
        Assert.Equal(9999, Para);
        Assert.Equal(0.07f, Litre, 3);

        Gir();
        K("bas 6");
        K("bekle 40");
        Assert.Equal(300f, Q.yakit);
        float lt = Litre;
        K("tikla 109");
        Assert.Equal(9999 - (int)(lt * Fiyat), Para);
        Assert.Equal("300", Kayit("Kyt62"));
    }

    // Fuel-left warnings come once near 40 litres and again near 20, while driving.
    [Fact]
    public void AzYakitUyarilari()
    {
        Surus(("Kyt62", 40));
        K("tikla 20");
        K("bekle 60");
        K("bas 1");
        K("bekle 600");
        Assert.Equal("<color=#cccc00>Kalan yakıtınız:  </color>39 LT", Mesaj("metinA"));
        Q.yakit = 21.5f;
        K("bekle 200");
        Q.yakit = 19.5f;
        K("bekle 200");
        Assert.Equal("<color=#cccc00>Kalan yakıtınız:  </color>19 LT", Mesaj("metinA"));
    }

    // An empty tank: "no fuel", the gas does nothing, and once stopped a quarter tank is put in
    // at twice the price and the engine is off.
    [Fact]
    public void BitenYakitZorunluAlim()
    {
        Surus(("Kyt62", 1));
        K("tikla 20");
        K("bekle 60");
        K("bas 1");
        K("bekle 200");
        Assert.Contains("Yakıtınız bitmiştir", Mesaj("metinA"));
        Assert.Equal(0.4f, Q.yakit);
        K("bekle 300");
        Assert.True(Q.hiz < 4f);
        Assert.Equal(75f, Q.yakit);
        Assert.Equal(10000 - (int)(75 * 6.4f * 2), Para);
        Assert.Equal(new[] { "9040", "75" }, new[] { Kayit("Kyt61"), Kayit("Kyt62") });
        Assert.Equal(0, Q.start);
        Assert.Contains("ZORUNLU YAKIT ALIMI", Mesaj("metinA"));
    }

    // The settings (23 on the map screen): 61-65 cycle their lines in the player's language, the
    // sliders act at once, 69 saves and applies; a new view distance rebuilds the world round the
    // truck, while the station built at the start is still bringing out its trailers.
    [Fact]
    public void AyarlarDegisirKaydedilirUygulanir()
    {
        Surus(("Kyt9", 1));
        K("tikla 21");
        K("tikla 23");
        foreach (int g in new[] { 61, 62, 63, 64, 65 }) K("tikla " + g);
        Assert.Equal(new[] { "Steering Wheel: Arrows", "Transmission: Manual", "Traffic Density: High", "Day/Night Cycle: Off", "View distance: Medium" }, Secenekler);
        Assert.Equal(new[] { 4, 1, 56, 58, 80 }.Select(i => Menu.ico[i]), Enumerable.Range(1, 5).Select(i => GameObject.Find("AyarSegmeBut" + i).GetComponent<RawImage>().texture));
        K("dokun 840 680");
        K("surukle 1200 564 960 564 5");
        Assert.Equal(0.4f, Q.sesSev, 3);
        Assert.Equal(0.55f, Alan<float>(Menu, "dirHas"), 3);
        int erim = Erim();

        K("tikla 69");
        K("bekle 5");
        Assert.Equal(new[] { "1", "1", "1", "3", "-1", "25", "50" }, new[] { 71, 72, 75, 76, 77, 78, 79 }.Select(n => Kayit("Kyt" + n)));
        Assert.Equal(450f, Camera.main.farClipPlane);
        Assert.True(Erim() > erim);
        Assert.Equal(3, Alan<int>(GameObject.Find("YonetimMerkezi").GetComponent<mapManager>(), "trafikYogunlugu"));
        K("tikla StartButonu");
        Assert.True(Alan<Transform>(Menu, "vitesBut2").gameObject.activeSelf);
        Assert.False(Alan<Text>(Menu, "saat").gameObject.activeSelf);

        // The new view distance rebuilt the world round the truck: the junction ahead with its
        // pieces, its stations and the traffic it brings.
        K("bekle 100");
        Assert.Equal(GameObject.Find("Kavsak5").transform, GameObject.Find("Yol18026").transform.parent);
        Assert.NotNull(GameObject.Find("YukIstasyonu(Clone)"));
        Assert.NotNull(GameObject.Find("Benzinlik(Clone)"));
        for (int i = 0; i < 20 && TrafikTestleri.Arabalar().Length < 15; i++) K("bekle 100");
        Assert.True(TrafikTestleri.Arabalar().Length >= 15);
    }

    // Saved settings are in force from the start, and each setting wraps round to its first
    // value, which 69 saves and applies.
    [Fact]
    public void KayitliAyarlarVeDonguler()
    {
        Surus(("Kyt71", 2), ("Kyt72", 1), ("Kyt75", 2), ("Kyt76", 1), ("Kyt77", -1), ("Kyt78", 25), ("Kyt79", 50));
        GameTimeController saat = GameObject.Find("YonetimMerkezi").GetComponent<GameTimeController>();
        K("bekle 100");
        Assert.Equal(720f, saat.readGameTime());
        Assert.False(Alan<Text>(Menu, "saat").gameObject.activeSelf);
        Assert.True(Input.gyro.enabled);
        Assert.True(Alan<Transform>(Menu, "vitesBut2").gameObject.activeSelf);
        Assert.Equal(650f, Camera.main.farClipPlane);
        Assert.Equal(1, Alan<int>(GameObject.Find("YonetimMerkezi").GetComponent<mapManager>(), "trafikYogunlugu"));
        Assert.Equal(0.4f, Q.sesSev, 3);
        Assert.Equal(0.55f, Alan<float>(Menu, "dirHas"), 3);

        K("tikla 21");
        K("tikla 23");
        Assert.Equal(new[] { "Direksiyon kontrol: Gyro", "Vites: Manuel", "Trafik: Düşük", "Gece/Gündüz: Kapalı", "Görüş mesafesi: Uzun" }, Secenekler);
        foreach (int g in new[] { 61, 62, 63, 63, 64, 65 }) K("tikla " + g);
        Assert.Equal(new[] { "Direksiyon kontrol: Döndürme", "Vites: Auto", "Trafik: Yoğun", "Gece/Gündüz: Açık", "Görüş mesafesi: Kısa" }, Secenekler);
        K("tikla 69");
        Assert.Equal(new[] { "0", "0", "0", "3", "0" }, new[] { 71, 72, 75, 76, 77 }.Select(n => Kayit("Kyt" + n)));
        Assert.Equal(250f, Camera.main.farClipPlane);
        K("tikla StartButonu");
        K("bekle 100");
        Assert.True(saat.readGameTime() > 720f);
        Assert.True(Alan<Text>(Menu, "saat").gameObject.activeSelf);
        Assert.False(Input.gyro.enabled);
        Assert.False(Alan<Transform>(Menu, "vitesBut2").gameObject.activeSelf);
    }
}
