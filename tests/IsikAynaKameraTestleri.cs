// Lights, signals, mirrors and camera views, each through the host's scenes.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Oturum;

public class IsikAynaKameraTestleri
{
    static readonly (string, object)[] yuk = { ("Kyt52", 2), ("Kyt51", 3), ("Kyt54", 5), ("Kyt55", 33) };
    static Transform Parca(string ad) { return Cekici.transform.GetChild(0).Find(ad); }
    static bool Yanik(string ad) { return Parca(ad).gameObject.activeSelf; }
    static DorseNitelikleri Dorse { get { return GameObject.Find("DorseYuk").GetComponentInChildren<DorseNitelikleri>(); } }
    static int Sinyal { get { return Alan<int>(Menu, "sinyal"); } }
    static KameraKontrol Kamera { get { return Camera.main.GetComponent<KameraKontrol>(); } }
    static Vector3 Kto { get { return GameObject.Find("KTObjesi").transform.position; } }

    static string Doku(int gNo)
    {
        GameObject g = StandIn.Engine.AllObjects().First(o => o.activeInHierarchy && o.GetComponent<ClickEkle>()?.gNo == gNo);
        return g.GetComponent<RawImage>().texture.name;
    }

    // Headlights (40) cycle on, long range and off on the truck and the coupled trailer, with the
    // spot light and the button following; the interior light (44) toggles with its button.
    [Fact]
    public void FarlarVeKabinLambasi()
    {
        Surus(yuk);
        Light spot = Parca("LightFar").Find("Spot Light").GetComponent<Light>();
        K("tikla 40");
        Assert.True(Yanik("LightFar") && Dorse.lightFar.activeSelf);
        Assert.Equal("ico25", Doku(40));
        float parlaklik = spot.intensity;
        K("tikla 40");
        Assert.True(Yanik("LightFar") && Dorse.lightFar.activeSelf);
        Assert.Equal((65f, 1000f, parlaklik * 1.5f), (spot.spotAngle, spot.range, spot.intensity));
        Assert.Equal("ico67", Doku(40));
        K("tikla 40");
        Assert.False(Yanik("LightFar") || Dorse.lightFar.activeSelf);
        Assert.Equal((70f, 200f, parlaklik), (spot.spotAngle, spot.range, spot.intensity));
        Assert.Equal("ico24", Doku(40));

        K("tikla 44");
        Assert.True(Yanik("LightKabin"));
        Assert.Equal("ico85", Doku(44));
        K("tikla 44");
        Assert.False(Yanik("LightKabin"));
        Assert.Equal("ico84", Doku(44));
    }

    // The left signal blinks the truck's and trailer's lamps every 25 steps with its button and
    // tick sounds; pressed again it stops; the hazard blinks both sides; brake and reverse lamps.
    [Fact]
    public void SinyallerFrenVeGeriLambalari()
    {
        Surus(yuk);
        AraciYapilandirIslet islet = Cekici.GetComponent<AraciYapilandirIslet>();
        K("tikla 41");
        int degisim = 0;
        bool onceki = Yanik("LightSinyalSol");
        for (int i = 0; i < 100; i++)
        {
            K("bekle 1");
            bool yanik = Yanik("LightSinyalSol");
            if (yanik != onceki) degisim++;
            onceki = yanik;
            Assert.Equal(yanik, Dorse.lightSinyalSol.activeSelf);
            Assert.Equal(yanik ? "ico22" : "ico21", Doku(41));
            Assert.False(Yanik("LightSinyalSag") || Dorse.lightSinyalSag.activeSelf);
        }
        Assert.Equal(4, degisim);
        Assert.True(Alan<AudioSource>(islet, "sinyalA").isPlaying && Alan<AudioSource>(islet, "sinyalB").isPlaying);
        K("tikla 41");
        K("bekle 60");
        Assert.False(Yanik("LightSinyalSol") || Dorse.lightSinyalSol.activeSelf);
        Assert.Equal("ico21", Doku(41));

        K("tikla 42");
        bool ikisi = false;
        for (int i = 0; i < 50; i++)
        {
            K("bekle 1");
            Assert.Equal(Yanik("LightSinyalSol"), Yanik("LightSinyalSag"));
            ikisi |= Yanik("LightSinyalSag") && Dorse.lightSinyalSag.activeSelf;
        }
        Assert.True(ikisi);
        K("tikla 42");

        K("tikla 20");
        K("bekle 60");
        K("bas 2");
        Assert.True(Yanik("LightStop") && Dorse.lightStop.activeSelf);
        K("birak 2");
        Assert.False(Yanik("LightStop") || Dorse.lightStop.activeSelf);
        K("tikla 26");
        Assert.True(Yanik("LightGeriVites") && Dorse.lightReverse.activeSelf);
        K("tikla 26");
        Assert.False(Yanik("LightGeriVites") || Dorse.lightReverse.activeSelf);
    }

    // A left signal outlives a turn the other way and the turn itself, and cancels once the wheel
    // comes back; another signal replaces the one on.
    [Fact]
    public void SinyalKendiniIptalEder()
    {
        Surus(("Kyt71", 1));
        K("tikla 41");
        K("bas 4");
        K("bekle 40");
        K("birak 4");
        K("bekle 40");
        Assert.Equal(1, Sinyal);
        K("bas 3");
        K("bekle 40");
        Assert.Equal(1, Sinyal);
        K("birak 3");
        K("bekle 40");
        Assert.Equal(0, Sinyal);
        Assert.False(Yanik("LightSinyalSol"));
        Assert.Equal("ico21", Doku(41));
        K("tikla 43");
        K("tikla 41");
        Assert.Equal(1, Sinyal);
    }

    // Mirrors show only in the cab view, per the mode 24 cycles; each has a render texture sized
    // from its own shape.
    [Fact]
    public void Aynalar()
    {
        Surus();
        Transform[] ayna = { Alan<Transform>(Menu, "ayna1"), Alan<Transform>(Menu, "ayna2"), Alan<Transform>(Menu, "ayna3") };
        Func<string> acik = () => string.Concat(ayna.Select(a => a.gameObject.activeSelf ? "1" : "0"));
        Func<float> dugmeY = () => GameObject.Find("AynalariKapatBut").transform.position.y;
        Assert.Equal("000", acik());
        K("tikla 104");
        K("bekle 2");
        Assert.Equal("110", acik());
        Assert.InRange(dugmeY(), 0f, 800f);
        K("tikla 24");
        Assert.Equal("101", acik());
        Assert.Equal("ico62", Doku(24));
        K("tikla 24");
        Assert.Equal("000", acik());
        Assert.Equal("ico63", Doku(24));
        K("tikla 24");
        Assert.Equal("110", acik());
        K("tikla 104");
        K("bekle 2");
        Assert.Equal("000", acik());
        Assert.True(dugmeY() > 1000f);

        float[] ost = { 1.5f, 3f, 1.5f };
        for (int i = 0; i < 3; i++)
        {
            Vector3 s = Parca("Ayna" + (i + 1)).localScale;
            RenderTexture rt = ayna[i].GetChild(0).GetComponent<Camera>().targetTexture;
            Assert.Equal(((int)(ost[i] * 256 * s.x / s.y), 256), (rt.width, rt.height));
            Assert.Same(rt, ayna[i].GetComponent<Renderer>().material.mainTexture);
        }
    }

    // 104 switches the cab and outside views; outside, a drag orbits and two fingers zoom; the
    // showroom and garage screens take the camera and give it back.
    [Fact]
    public void KameraGorunumleri()
    {
        Surus();
        Transform kamera = Camera.main.transform;
        K("tikla 104");
        K("bekle 2");
        Assert.Equal(1, Q.camModu);
        Assert.True(Vector3.Distance(kamera.position, Kto) < 0.5f);
        K("tikla 104");
        K("bekle 30");
        Assert.Equal(2, Q.camModu);
        Vector3 once = kamera.position;
        K("surukle 700 400 900 400 10");
        K("bekle 30");
        Assert.True(Vector3.Distance(once, kamera.position) > 3f);
        Assert.Equal(Vector3.Distance(once, Kto), Vector3.Distance(kamera.position, Kto), 1);
        float uzak = Vector3.Distance(kamera.position, Kto);
        K("kistir 100 400 10");
        K("bekle 30");
        Assert.True(Vector3.Distance(kamera.position, Kto) < uzak * 0.7f);

        K("tikla 20");
        K("bekle 60");
        K("cagir GaleriyiGezMsj1");
        K("tikla 109");
        K("bekle 60");
        Assert.Equal(3, Q.camModu);
        Assert.True(Vector3.Distance(kamera.position, GameObject.Find("GaleriTamam").transform.position) < 60f);
        K("tikla 110");
        K("bekle 30");
        Assert.Equal(2, Q.camModu);

        K("tikla 21");
        K("tikla 15");
        K("tikla 109");
        K("bekle 60");
        Assert.Equal((19, 4), (Q.ekrNo, Q.camModu));
        Assert.True(Vector3.Distance(kamera.position, Kto) < 15f && Vector3.Distance(kamera.position, Cekici.transform.position) > 50f);
        K("tikla 90");
        K("bekle 30");
        Assert.Equal(2, Q.camModu);
    }

    // The orbit is kept while in the cab and restored on leaving it; zoom stops at radius 3
    // going in and 24 going out.
    [Fact]
    public void KameraKurallari()
    {
        Surus();
        K("surukle 700 400 900 400 10");
        float aci = Alan<float>(Kamera, "camAngle");
        Assert.True(aci > 10f);
        K("tikla 104");
        K("bekle 5");
        Assert.Equal(0f, Alan<float>(Kamera, "camAngle"), 1);
        K("tikla 104");
        K("bekle 2");
        Assert.Equal(aci, Alan<float>(Kamera, "camAngle"), 1);
        for (int i = 0; i < 4; i++) K("kistir 50 700 20");
        Assert.InRange(Alan<float>(Kamera, "camR"), 2f, 3f);
        for (int i = 0; i < 8; i++) K("kistir 700 50 20");
        Assert.InRange(Alan<float>(Kamera, "camR"), 24f, 30f);
    }
}
