using UnityEngine;
using Xunit;
using static Oturum;

public class KazaTestleri
{
    static readonly (string, object)[] Yuklu = { ("Kyt52", 0), ("Kyt51", 0), ("Kyt54", 5), ("Kyt55", 33) };
    static int Para { get { return Alan<int>(Menu, "kazanc"); } }
    static int MsjNo { get { return Alan<int>(Menu, "msjNo"); } }
    static AudioSource Ses(string ad) { return Alan<AudioSource>(GameObject.Find("CarpmaObjesi").GetComponent<CarpmaSesi>(), ad); }

    // The truck and its trailer hit cars while driving: damage to the load, crash sound and
    // horn; the fourth hard hit breaks the truck down, it shakes to a stop, the repair message asks
    // a fee or a video, and the video repairs it.
    [Fact]
    public void CarpmalarHasarVeAriza()
    {
        Surus(Yuklu);
        K("tikla 20");
        K("bekle 60");
        K("bas 1");
        K("bekle 200");
        K("carp cekici 8 araba");
        Assert.Equal(32, Q.hasar);
        Assert.True(Ses("carpmaSesi").isPlaying);
        K("bekle 15");
        Assert.True(Ses("crpKornasi").isPlaying);
        K("carp dorse 8 araba");
        Assert.Equal(64, Q.hasar);
        Assert.Equal(7, Q.carpmaSay);
        for (int i = 0; i < 2; i++) { K("bekle 250"); K("carp cekici 8 duvar"); }
        K("bekle 250");
        Assert.Equal(9, Q.carpmaSay);
        Assert.True(Q.hiz > 20);
        K("carp cekici 8 duvar");
        Assert.Equal(11, Q.carpmaSay);
        for (int i = 0; i < 40 && MsjNo != 27; i++) K("bekle 25");
        Assert.True(Q.hiz < 4);
        int ucret = Alan<int>(Menu, "memori");
        Assert.InRange(ucret, 2000, 5900);
        Assert.Contains("Çekiciniz hasar aldı", K("ekran"));
        K("tikla 20");
        K("bekle 70");
        Assert.NotEqual(3, Q.start);
        K("tikla 109");
        Assert.Equal(6, Q.carpmaSay);
        Assert.Equal(10000, Para);
        K("tikla 20");
        K("bekle 70");
        Assert.Equal(3, Q.start);
    }

    // Without a load a hit does no damage, a soft hit does not count; the repair is paid when the
    // video is declined or closed early.
    [Fact]
    public void OnarimUcretiVeYumusakCarpma()
    {
        Surus();
        K("carp cekici 5 araba");
        Assert.Equal(0, Q.hasar);
        Assert.Equal(6, Q.carpmaSay);
        foreach (string yol in new[] { "tikla 30", "tikla 109" })
        {
            K("bekle 260");
            Q.carpmaSay = 9;
            int para = Para;
            K("carp cekici 8 duvar");
            K("bekle 2");
            Assert.Equal(27, MsjNo);
            int ucret = Alan<int>(Menu, "memori");
            Assert.Equal(0, ucret % 100);
            K("reklam erken acik");
            K(yol);
            Assert.Equal(6, Q.carpmaSay);
            Assert.Equal(para - ucret, Para);
        }
    }

    // The red-light fine of 498 with a video ready: confirm, watch, and nothing is taken.
    [Fact]
    public void KirmiziIsikCezasiVideoIleGeriAlinir()
    {
        Surus();
        K("cagir KirmiziIsikIhlali");
        Assert.Contains("498 TL", K("ekran"));
        K("tikla 109");
        Assert.Equal(30, MsjNo);
        K("tikla 109");
        K("bekle 400");
        Assert.Equal(10000, Para);
    }

    // The fine is taken when the offer runs out, when the video is declined or closed early, and
    // after six videos in a run no video is offered: the fine is taken and a breakdown waits at 9.
    [Fact]
    public void CezaKesilirVeAltiVideodanSonraTeklifYok()
    {
        Surus();
        K("cagir KirmiziIsikIhlali");
        K("bekle 400");
        Assert.Equal(10000 - 498, Para);
        K("cagir KirmiziIsikIhlali");
        K("tikla 109");
        K("tikla 30");
        Assert.Equal(10000 - 2 * 498, Para);
        K("reklam erken acik");
        K("cagir KirmiziIsikIhlali");
        K("tikla 109");
        K("tikla 109");
        Assert.Equal(10000 - 3 * 498, Para);
        K("reklam erken kapali");
        for (int i = 0; i < 5; i++) { K("cagir KirmiziIsikIhlali"); K("tikla 109"); K("tikla 109"); }
        Assert.Equal(10000 - 3 * 498, Para);
        K("cagir KirmiziIsikIhlali");
        Assert.False(Alan<Transform>(Menu, "onayBut").gameObject.activeSelf);
        K("bekle 300");
        Assert.Equal(10000 - 4 * 498, Para);
        Q.carpmaSay = 9;
        K("carp cekici 8 duvar");
        Assert.Equal(9, Q.carpmaSay);
    }
}
