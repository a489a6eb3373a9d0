using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Oturum;

public class ModifiyeTestleri
{
    // From the map into the garage (15, confirmed with 109).
    static Transform ModifiyeyeGir()
    {
        K("tikla 21");
        K("tikla 15");
        K("tikla 109");
        Assert.Equal(19, Q.ekrNo);
        return GameObject.Find("GalCekici" + Q.arac).transform;
    }

    static string Yazi { get { return Alan<Text>(Menu, "cusText").text; } }
    static int Para { get { return Alan<int>(Menu, "kazanc"); } }
    static Transform Grup(Transform arac, string ad) { return arac.GetChild(0).Find("Aksesuarlar").Find(ad); }

    // The copy on its platform with the camera on it; a tab moves the camera to its part, next
    // shows the price, buy charges and saves; a windshield text is typed; the horns play; the
    // suspension bounces; reset and close put the bought parts, lights and horn on the truck.
    [Fact]
    public void ModifiyeMerkezi()
    {
        Surus();
        Transform kopya = ModifiyeyeGir(), kto = GameObject.Find("KTObjesi").transform;
        Assert.Equal(kopya.position, kto.position);
        K("tikla 71");
        Assert.Equal(Grup(kopya, "Ruzgarliklar").position, kto.position);
        K("tikla 87");
        Assert.Equal("Fiyatı: 1 500 Tl", Yazi);
        K("tikla 89");
        Assert.Equal(8500, Para);
        Assert.Equal("8500", Kayit("Kyt61"));
        Assert.Equal("1", Kayit("Aksesuarruzgarlik"));
        Assert.Contains("8 500", Alan<Text>(Menu, "metinA").text);

        K("tikla 73"); K("tikla 87");
        K("yaz KAMYONCU");
        K("tikla 89");
        K("tikla 75"); K("tikla 87"); K("tikla 89");
        K("tikla 82"); K("tikla 87"); K("tikla 87");
        AraciYapilandirIslet arac = Cekici.GetComponent<AraciYapilandirIslet>();
        Assert.True(Alan<AudioSource>(arac, "korSesA").isPlaying);
        K("tikla 89");
        Assert.Equal(10000 - 3 * 1500 - 1200, Para);
        K("tikla 83"); K("tikla 87");
        Assert.Contains("Orta sert süspansiyon", Yazi);
        Transform govde = Alan<Transform>(Menu, "cusPref");
        float y = govde.localPosition.y;
        K("bekle 10");
        Assert.NotEqual(y, govde.localPosition.y);
        K("tikla 88");
        K("tikla 90");
        K("bekle 10");

        Assert.Equal(11, Q.ekrNo);
        Assert.True(kopya == null);
        Transform cekici = Cekici.transform;
        Assert.NotNull(Grup(cekici, "Ruzgarliklar").Find("0"));
        Assert.Equal("KAMYONCU", Grup(cekici, "YaziCamUstu").GetComponentInChildren<TextMesh>().text);
        Assert.NotNull(cekici.GetChild(0).Find("LightFar").Find("LightTavanFar"));
        Assert.Equal(0.33f, Alan<float>(arac, "kDelay"));
    }

    // Entered far enough from the origin that the world is recentred while in the garage: the
    // copy moves with the camera, which stays on it and on its parts.
    [Fact]
    public void MerkezlemedeKameraAractaKalir()
    {
        Surus();
        K("tikla 20");
        K("bekle 60");
        K("bas 1");
        Vector2 Yer() { return new Vector2(Cekici.transform.position.x, Cekici.transform.position.z); }
        // Past 700 from the origin, so the next check (every 10 s) recentres.
        for (int i = 0; i < 600 && Yer().magnitude <= 700f; i++) K("bekle 10");
        K("birak 1");
        mapManager harita = GameObject.Find("YonetimMerkezi").GetComponent<mapManager>();
        Vector3 merkez = Alan<Vector3>(harita, "merkezlemeOffseti");
        Transform kopya = ModifiyeyeGir(), kto = GameObject.Find("KTObjesi").transform;
        for (int i = 0; i < 600 && Alan<Vector3>(harita, "merkezlemeOffseti") == merkez; i++) K("bekle 1");
        Assert.NotEqual(merkez, Alan<Vector3>(harita, "merkezlemeOffseti"));
        Assert.Equal(kopya.position, kto.position);
        Assert.True(Vector3.Distance(Camera.main.transform.position, kopya.position) < 30f);
        K("tikla 71");
        K("bekle 50");
        Assert.Equal(Grup(kopya, "Ruzgarliklar").position, kto.position);
        Assert.True(Vector3.Distance(Camera.main.transform.position, kopya.position) < 30f);
    }

    // A saved part: the dearer one is beyond the money and cannot be bought, the saved one is
    // "existing", none is "remove" and costs nothing; reset goes back to the saved part. The first
    // horn and suspension, which have no "none", can be bought back.
    [Fact]
    public void ParcaFiyatlari()
    {
        Surus(("Kyt61", 2000), ("Aksesuarruzgarlik", 1), ("Aksesuarkorna", 2), ("Aksesuarsuspansiyon", 1));
        Transform kopya = ModifiyeyeGir();
        GameObject buton = Alan<Transform>(Menu, "customAlBut").gameObject;
        K("tikla 71"); K("tikla 87");
        Assert.Equal("Fiyatı: 2 500 Tl\n(Paranız yeterli değil!)", Yazi);
        Assert.False(buton.activeSelf);
        K("tikla 86");
        Assert.Equal("Mevcut aksesuarınız", Yazi);
        Assert.False(buton.activeSelf);
        K("tikla 86");
        Assert.Equal("Mevcut aksesuarı kaldır", Yazi);
        Assert.True(buton.activeSelf);
        Assert.False(Grup(kopya, "Ruzgarliklar").Find("0").gameObject.activeSelf);
        K("tikla 88");
        Assert.True(Grup(kopya, "Ruzgarliklar").Find("0").gameObject.activeSelf);
        K("tikla 71"); K("tikla 86"); K("tikla 89");
        Assert.Equal(2000, Para);
        Assert.Equal("0", Kayit("Aksesuarruzgarlik"));

        K("tikla 82"); K("tikla 86"); K("tikla 86");
        Assert.Equal("Fiyatı:  400 Tl", Yazi);
        Assert.True(buton.activeSelf);
        K("tikla 83"); K("tikla 86");
        Assert.StartsWith("Fiyatı: 1 000 Tl", Yazi);
        Assert.True(buton.activeSelf);
        K("tikla 89");
        Assert.Equal(1000, Para);
        Assert.Equal("0", Kayit("Aksesuarsuspansiyon"));
    }
}
