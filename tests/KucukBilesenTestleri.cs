using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;
using static Oturum;

// The small components where the scenes put them: the dashboard gauges and the ornament on the
// truck, the guide marker and the station arrow, the cargo station's door and billboard trailer,
// and the debug movers on their keys.
public class KucukBilesenTestleri
{
    static Transform Bul(string ad) { return Engine.AllObjects().First(g => g.name == ad && g.activeInHierarchy).transform; }

    [Fact]
    public void BilesenlerCalisir()
    {
        // Starting at road 18 piece 28, beside province 6's cargo station.
        Surus(("Pos1", 18), ("Pos2", 28), ("Pos3", 0));
        K("bekle 30");

        Transform klavuz = Bul("Klavuz"), ok = Bul("JointOku");
        float aci = klavuz.eulerAngles.y, bob = ok.GetChild(0).localPosition.y;
        K("bekle 3");
        Assert.NotEqual(aci, klavuz.eulerAngles.y);
        Assert.NotEqual(bob, ok.GetChild(0).localPosition.y);
        Assert.True(Vector3.Dot(ok.forward, (Camera.main.transform.position - ok.position).normalized) > 0.9998f);

        ReklamSecici pano = Bul("YukIstasyonu(Clone)").GetComponentInChildren<ReklamSecici>();
        Assert.Same(pano.reklamResimleri[pano.yukCesidiOku()], pano.reklamPanosu.GetComponent<Renderer>().material.mainTexture);

        // The truck in the station's doorway opens the doors; gone, they close.
        KapiKontrol kapi = Bul("Kapi").GetComponent<KapiKontrol>();
        Transform kamyon = Cekici.transform;
        Vector3 yer = kamyon.position;
        kamyon.position = kapi.transform.position + Vector3.up;
        K("bekle 50");
        Assert.True(kapi.kapi1.localEulerAngles.z > 45f && kapi.kapi2.localEulerAngles.z > 45f);
        kamyon.position = yer;
        K("bekle 100");
        Assert.True(kapi.kapi1.localEulerAngles.z < 20f);

        // Gauges: the Volvo speed gauge rests at its stop and moves along its sweep as the speed
        // grows; the fuel gauge takes the fuel needle's angle as its length.
        Transform yakit = Bul("YakitMerkez").GetChild(0);
        Transform hizG = Bul("HizGostergesi"), yakitG = Bul("YakitGostergesi"), susu = Bul("CamSusu");
        Assert.Equal(-27.6f, Mathf.DeltaAngle(0f, hizG.localEulerAngles.z), 1);
        K("tikla 20");
        K("bekle 60");
        K("bas 1");
        K("bekle 100");
        Assert.NotEqual(0f, Mathf.DeltaAngle(0f, susu.localEulerAngles.x));
        K("bekle 200");
        float yavas = Mathf.DeltaAngle(0f, hizG.localEulerAngles.z);
        K("bekle 400");
        float hizli = Mathf.DeltaAngle(0f, hizG.localEulerAngles.z);
        Assert.InRange(yavas, -229f, -28f);
        Assert.InRange(hizli, -229f, yavas - 1f);
        Assert.Equal(yakit.localEulerAngles.z, yakitG.localScale.z, 1);
        K("birak 1");
        K("bas 2");
        K("bekle 400");
        Assert.Equal(0f, Q.hiz, 1);
        Assert.Equal(-27.6f, Mathf.DeltaAngle(0f, hizG.localEulerAngles.z), 1);
        Assert.Equal(yakit.localEulerAngles.z, yakitG.localScale.z, 1);

        // However long the game has run, the guide marker turns 60 degrees a second.
        aci = klavuz.eulerAngles.y;
        K("bekle 3");
        Assert.Equal(3.6f, Mathf.DeltaAngle(aci, klavuz.eulerAngles.y), 1);

        // Debug movers: w forward and a/d turn "Obje"; arrows move and turn "SerbestKamera".
        Transform obje = Bul("Obje"), serbest = Bul("SerbestKamera");
        K("tus w 50");
        Assert.Equal(21f, obje.position.z, 1);
        K("tus d 90");
        Assert.Equal(90f, obje.eulerAngles.y, 1);
        K("tus up 10");
        Assert.Equal(200f, serbest.position.z, 1);
        K("tus left 18");
        Assert.Equal(270f, serbest.eulerAngles.y, 1);

        // The other trucks read the speed needle out digitally.
        Surus(("Kyt50", 1));
        TextMesh dijital = Bul("DijitalHiz").GetComponent<TextMesh>();
        Transform hiz = Bul("HizMerkez").GetChild(0);
        K("bekle 60");
        Assert.Equal("0", dijital.text);
        K("tikla 20");
        K("bekle 60");
        K("bas 1");
        K("bekle 300");
        // It shows the needle's angle, refreshed twice a second.
        Assert.True(int.Parse(dijital.text) > 5);
        Assert.InRange(hiz.localEulerAngles.z - int.Parse(dijital.text), -2f, 2f);
    }
}
