// Start screen, map screen and saved progress, each through the host's scenes.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Oturum;

public class GirisHaritaKayitTestleri
{
    static readonly (string, object)[] yuk = { ("Kyt52", 2), ("Kyt51", 3), ("Kyt54", 5), ("Kyt55", 33) };
    static string Metin(string ad) { return Alan<Text>(Menu, ad).text; }
    static string Etiket(string ad) { return GameObject.Find(ad).GetComponentInChildren<Text>().text; }
    static string Dosya() { return File.ReadAllText(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")); }
    static mapManager MapMan { get { return GameObject.Find("YonetimMerkezi").GetComponent<mapManager>(); } }

    static void Yakin(Vector2 beklenen, Vector3 olan, float pay)
    {
        Assert.True(Vector2.Distance(beklenen, olan) < pay, beklenen + " ~ " + olan);
    }

    // The language button cycles five languages with its flag and label; the intro that follows
    // is in the chosen language, and the next start keeps it.
    [Fact]
    public void DilDugmesiBesDiliDolasir()
    {
        Yeni();
        string[] etiket = { "Language :", "Língua :", "язык :", "Sprache :", "Dil :" };
        GameObject dugme = GameObject.Find("DilSecButonu");
        for (int i = 1; i <= 5; i++)
        {
            K("tikla 9");
            Assert.Equal(etiket[i - 1], Etiket("DilSecButonu"));
            Assert.Equal("ico" + (71 + i % 5), dugme.GetComponent<RawImage>().texture.name);
            Assert.Equal(i % 5, PlayerPrefs.GetInt("Kyt9"));
        }
        K("tikla 9");
        K("tikla BaslaButonu");
        Assert.Contains("W e l c o m e", Metin("metinA"));
        for (int i = 0; i < 7; i++) K("tikla 109");
        K("bekle 30");
        Assert.Contains("Kyt9\t1", Dosya());
        Oyun.Baslat();
        Assert.Equal("Language :", Etiket("DilSecButonu"));
    }

    // A later visit: the second series (16) shows six pages and saves Kyt1; the intro (13) shows
    // seven pages and closes; the start button shows its loading text and loads the driving scene
    // with the saved money and the visit counted.
    [Fact]
    public void SonrakiAcilistaSerilerVeBaslat()
    {
        Yeni(("Kyt10", 1), ("Kyt61", 25000), ("Kyt62", 200), ("IlkReklam", 1));
        K("tikla 16");
        for (int i = 1; i < 6; i++) K("tikla 109");
        Assert.Equal(2, Q.ekrNo);
        Assert.Contains("lanroFen", Metin("metinA"));
        K("tikla 109");
        Assert.Equal(0, Q.ekrNo);
        Assert.Contains("Kyt1\t1", Dosya());
        K("tikla 13");
        for (int i = 1; i < 7; i++) K("tikla 109");
        Assert.Equal(1, Q.ekrNo);
        K("tikla 109");
        Assert.Equal(0, Q.ekrNo);
        K("tikla 10");
        Assert.Equal("Yükleniyor...", Etiket("BaslaButonu"));
        K("bekle 20");
        Assert.Equal(1, StandIn.Engine.ActiveScene);
        Assert.Equal(25000, Alan<int>(Menu, "kazanc"));
        Assert.Equal("2", Kayit("Kyt10"));
    }

    // A saved load comes back as a trailer coupled behind the truck, its texts in the load bar.
    [Fact]
    public void KayitliYukDorsesiyleGelir()
    {
        Surus(yuk);
        GameObject dorse = GameObject.Find("DorseYuk");
        Assert.Same(dorse.GetComponent<Rigidbody>(), Cekici.GetComponent<ConfigurableJoint>().connectedBody);
        Assert.True(Vector3.Dot(Cekici.transform.position - dorse.transform.position, Cekici.transform.forward) > 2f);
        Assert.Equal(new[] { "Ankara", "İstanbul", "Akaryakıt" }, new[] { "yukTx1", "yukTx2", "yukTx5" }.Select(Metin));
        Assert.EndsWith("Km", Metin("yukTx4"));
    }

    // Map screen: truck marker and arrow at the truck, target marker at the destination, the
    // odometer on the start button; a touch zooms the big map in ten steps and a second one out;
    // the mini-map button switches between its two zoom levels.
    [Fact]
    public void HaritaEkrani()
    {
        Yeni(yuk.Concat(new (string, object)[] { ("Kyt10", 1), ("Kyt1", 1), ("Kyt65", 1234000), ("Kyt66", 567), ("Pos1", 18), ("Pos2", 26), ("Pos3", 180) }).ToArray());
        K("tikla BaslaButonu");
        K("bekle 20");
        float olcek = Alan<float>(Menu, "olcek");
        Vector2 revize = Alan<Vector2>(Menu, "revize");
        Vector3 yer = Cekici.transform.position - MapMan.getOffset();
        Transform cekiciYeri = Alan<Transform>(Menu, "cekiciYeri"), yon = Alan<Transform>(Menu, "cekiciYonu");
        Yakin(new Vector2(yer.x, yer.z) * olcek + revize, cekiciYeri.localPosition, 0.5f);
        Assert.Equal(cekiciYeri.position, yon.position);
        Assert.Equal(180f, yon.localEulerAngles.z, 1f);
        Yakin(Menu.stationList[33].pos * olcek + revize, Alan<Transform>(Menu, "hedefSehir").localPosition, 0.5f);
        Assert.Equal("0 0 1 2 3 4", Etiket("StartButonu"));

        Transform harita = GameObject.Find("BuyukHarita").transform;
        Assert.EndsWith("BuyukHarita", K("dokun 840 480"));
        K("bekle 8");
        Assert.Equal(3f, harita.localScale.x, 3);
        Assert.Equal(-400f, harita.localPosition.x, 1);
        K("dokun 300 300");
        K("bekle 8");
        Assert.Equal(1f, harita.localScale.x, 3);
        Assert.Equal(0f, harita.localPosition.x, 1);

        K("tikla StartButonu");
        RawImage mini = Alan<Transform>(Menu, "koseNaviBut").GetComponent<RawImage>();
        K("tikla 51");
        K("bekle 15");
        Assert.Equal(0.08f * 1.6f, mini.uvRect.width, 3);
        K("tikla 51");
        K("bekle 15");
        Assert.Equal(0.08f * 0.6f, mini.uvRect.width, 3);
    }

    // Driving on moves the saved road piece; the next start puts the truck on that piece, facing
    // the saved way.
    [Fact]
    public void KonumKaydedilirVeGeriGelir()
    {
        Surus();
        K("tikla 20");
        K("bekle 60");
        K("bas 1");
        for (int i = 0; i < 50 && PlayerPrefs.GetInt("Pos2") == 24; i++) K("bekle 50");
        K("birak 1");
        int yol = PlayerPrefs.GetInt("Pos1"), parca = PlayerPrefs.GetInt("Pos2"), aci = PlayerPrefs.GetInt("Pos3");
        Assert.NotEqual(24, parca);
        Assert.Contains("Pos2\t" + parca, Dosya());
        Oyun.Baslat();
        K("tikla BaslaButonu");
        K("bekle 20");
        Vector3 yer = Cekici.transform.position - MapMan.getOffset();
        Yakin(GameObject.Find("YonetimMerkezi").GetComponent<Harita>().roadList[yol].pos[parca], new Vector2(yer.x, yer.z), 12f);
        Assert.True(Mathf.Abs(Mathf.DeltaAngle(aci, Cekici.transform.eulerAngles.y)) < 10f);
    }

    // Rules the starts rest on: the start button during an open series only clears the press;
    // a saved yaw turns the truck back along the road; a saved load with equal pickup and
    // delivery stations moves the delivery one on.
    [Fact]
    public void BaslangicKurallari()
    {
        Yeni(("Kyt10", 1), ("Kyt1", 1));
        Assert.Null(GameObject.Find("lanroFenBut"));
        K("tikla 13");
        K("tikla 10");
        K("bekle 20");
        Assert.Equal(0, StandIn.Engine.ActiveScene);
        Assert.Equal(1, Q.ekrNo);

        Surus(("Kyt52", 2), ("Kyt51", 3), ("Kyt54", 5), ("Kyt55", 5), ("Pos1", 18), ("Pos2", 26), ("Pos3", 180));
        Assert.Equal(180f, Cekici.transform.eulerAngles.y, 1f);
        Assert.Equal("Antalya", Metin("yukTx2"));
    }
}
