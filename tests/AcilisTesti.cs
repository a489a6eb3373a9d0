using UnityEngine;
using Xunit;
using static Oturum;

public class AcilisTesti
{
    // A new player: the start button opens the seven intro pages, the last one loads the driving
    // scene with the first-visit money and fuel, and the map's start button starts driving.
    [Fact]
    public void IlkAcilistanSurusSahnesine()
    {
        Yeni();
        K("tikla BaslaButonu");
        for (int i = 0; i < 7; i++) K("tikla 109");
        K("bekle 30");
        Assert.Equal(1, StandIn.Engine.ActiveScene);
        Assert.Equal(10000, Alan<int>(Menu, "kazanc"));
        Assert.Equal("1", Kayit("Kyt10"));
        Assert.Equal(75f, Q.yakit);
        Assert.NotNull(GameObject.Find("Cekici0"));
        Assert.NotNull(GameObject.Find("Kavsak81") ?? GameObject.Find("Yol18024"));
        Assert.Equal("0 0 0 0 0 0", GameObject.Find("StartButonu").GetComponentInChildren<UnityEngine.UI.Text>().text);
        K("tikla StartButonu");
        Assert.Equal(12, Q.ekrNo);
    }
}
