using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Oturum;

// The game clock (GameTimeController): one game minute per second from 12:00, shown on the driving
// screen; the day/night setting (Kyt77) runs or stops it; it holds in the garage.
public class GunDongusuTestleri
{
    static GameTimeController Saat { get { return GameObject.Find("YonetimMerkezi").GetComponent<GameTimeController>(); } }
    static Text Yazi { get { return Alan<Text>(Menu, "saat"); } }

    static void AyarDegistir(int gNo)
    {
        K("tikla 21");
        K("tikla 23");
        K("tikla " + gNo);
        K("tikla 69");
        K("tikla StartButonu");
    }

    [Fact]
    public void SaatIlerlerAyarlaDururGarajdaBekler()
    {
        Surus();
        float t = Saat.readGameTime();
        K("bekle 300");
        Assert.Equal(t + 6f, Saat.readGameTime(), 1);
        Assert.Equal("12 : 0" + (int)(Saat.readGameTime() - 720f), Yazi.text);

        AyarDegistir(64);
        Assert.False(Yazi.gameObject.activeInHierarchy);
        K("bekle 100");
        Assert.Equal(720f, Saat.readGameTime());
        Assert.Equal("-1", Kayit("Kyt77"));

        AyarDegistir(64);
        Assert.True(Yazi.gameObject.activeInHierarchy);
        K("bekle 120");
        Assert.Equal("12 : 02", Yazi.text);

        K("tikla 21");
        K("tikla 15");
        K("tikla 109");
        Assert.Equal(19, Q.ekrNo);
        t = Saat.readGameTime();
        K("bekle 200");
        Assert.Equal(t, Saat.readGameTime());
        K("tikla 90");
        K("bekle 100");
        Assert.True(Saat.readGameTime() > t + 1.5f);
    }

    // Saved off, the clock stays hidden at noon from the start; running, it turns over at
    // midnight.
    [Fact]
    public void KapaliBaslarGeceYarisiSifirlanir()
    {
        Surus(("Kyt77", -1));
        Assert.False(Yazi.gameObject.activeInHierarchy);
        K("bekle 100");
        Assert.Equal(720f, Saat.readGameTime());

        Surus();
        Ata(Saat, "oyunSaati", 1439.5f);
        K("bekle 50");
        Assert.Equal("00 : 00", Yazi.text);
        Assert.True(Saat.readGameTime() < 1f);
    }
}
