// The small components as the driving scene holds them or copies of the host's prefabs.
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Firebase.Analytics;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Oturum;

public class BilesenTestleri
{
    static T[] Hepsi<T>() where T : Component
    {
        return Engine.AllObjects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();
    }

    // A scene copy of a prefab, away from the road; its Start runs in the next frame.
    static GameObject Kopya(Transform prefab, float x)
    {
        Transform t = Object.Instantiate(prefab);
        t.position = new Vector3(x, -3000f, 0f);
        return t.gameObject;
    }

    // The pointer handlers write the command number, the press state and the lever's pointer y
    // into qq, as the event system calls them; a Button with ButClick writes its number on click.
    [Fact]
    public void KomutDugmeleriQqyaYazar()
    {
        Surus();
        ClickEkle tik = Hepsi<ClickEkle>().First(c => c.gNo == 20);
        tik.OnPointerDown(new PointerEventData());
        Assert.Equal(20, Q.gorNo);

        GameObject b = new GameObject("DenemeButonu", typeof(RectTransform));
        b.transform.SetParent(GameObject.Find("Canvas").transform, false);
        b.AddComponent<Button>();
        b.AddComponent<ButClick>().gNo = 999;
        K("bekle 1");
        K("tikla 999");
        Assert.Equal(999, Q.gorNo);

        PressEkle kol = Hepsi<PressEkle>().First(p => p.pNo == 7);
        kol.OnPointerDown(new PointerEventData { position = new Vector2(1000f, 290.6f) });
        Assert.Equal(-290, Q.pointY);
        Assert.Equal(1, Q.prsGor[7]);
        DragEkle surukle = kol.GetComponent<DragEkle>();
        surukle.OnDrag(new PointerEventData { position = new Vector2(1000f, 250f), dragging = true });
        Assert.Equal(250, Q.pointY);
        surukle.OnDrag(new PointerEventData { position = new Vector2(1000f, 200f) });
        Assert.Equal(250, Q.pointY);
        kol.OnPointerUp(new PointerEventData());
        Assert.Equal(2, Q.prsGor[7]);
        kol.OnPointerDown(new PointerEventData());
        kol.OnPointerExit(new PointerEventData());
        Assert.Equal(2, Q.prsGor[7]);
    }

    // Each truck's price is its list price within ±5 %, in whole thousands, and not the same for
    // all; a paint colour goes on every colour part; -1 picks one of the colours.
    [Fact]
    public void KamyonFiyatiVeBoyasi()
    {
        Surus();
        Transform prefab = GameObject.Find("AracOrganize").GetComponent<AraclariYap>().Araclar[0];
        int liste = prefab.GetComponent<KamyonNitelikleri>().aracFiyati;
        KamyonNitelikleri[] k = Enumerable.Range(0, 12).Select(i => Kopya(prefab, 100f * i).GetComponent<KamyonNitelikleri>()).ToArray();
        K("bekle 1");
        foreach (KamyonNitelikleri kn in k.Append(Cekici.GetComponentInChildren<KamyonNitelikleri>()))
        {
            Assert.InRange(kn.aracFiyati, liste * 0.95f - 1000, liste * 1.05f);
            Assert.Equal(0, kn.aracFiyati % 1000);
        }
        Assert.True(k.Select(kn => kn.aracFiyati).Distinct().Count() > 1);

        KamyonNitelikleri a = k[0];
        GameObject ikinci = Object.Instantiate(a.colorChangingParts[0], a.transform);
        a.colorChangingParts = new[] { a.colorChangingParts[0], ikinci };
        Assert.Equal(2, a.renkSec(2));
        Assert.All(a.colorChangingParts, p => Assert.Equal(a.colorArray[2], p.GetComponent<Renderer>().material.color));
        Assert.Equal(a.colorArray.Length - 1, a.renkSec(99));
        int r = a.renkSec(-1);
        Assert.InRange(r, 0, a.colorArray.Length - 1);
        Assert.All(a.colorChangingParts, p => Assert.Equal(a.colorArray[r], p.GetComponent<Renderer>().material.color));
    }

    // Every fuel station shows diesel < euro diesel < petrol, each sign pair alike, in units and
    // two decimals.
    [Fact]
    public void AkaryakitFiyatTabelalari()
    {
        Surus();
        Transform prefab = GameObject.Find("YonetimMerkezi").GetComponent<RoadGenerator>().SideObjects[21];
        for (int i = 0; i < 20; i++) Kopya(prefab, 100f * i);
        K("bekle 1");
        PompaSensorScript[] p = Hepsi<PompaSensorScript>();
        Assert.True(p.Length > 20);
        foreach (PompaSensorScript s in p)
        {
            string[] t = new[] { s.dizel, s.dizel2, s.euroDizel, s.euroDizel2, s.benzin, s.benzin2, s.lpg, s.lpg2 }
                .Select(g => g.GetComponent<TextMesh>().text).ToArray();
            Assert.All(t, x => Assert.Matches(new Regex(@"^\d+\.\d\d$"), x));
            Assert.Equal(t[0], t[1]); Assert.Equal(t[2], t[3]); Assert.Equal(t[4], t[5]); Assert.Equal(t[6], t[7]);
            float[] f = t.Select(x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            Assert.True(f[0] < f[2] && f[2] < f[4], string.Join(" ", t));
        }
    }

    // The billboard trailer shows a picture and gives its index as the load type; a load type
    // chosen before Start is kept.
    [Fact]
    public void ReklamPanosu()
    {
        Surus();
        Transform prefab = GameObject.Find("AracOrganize").GetComponent<AraclariYap>().Dorseler.First(d => d.GetComponent<ReklamSecici>() != null);
        ReklamSecici serbest = Kopya(prefab, 0f).GetComponent<ReklamSecici>();
        ReklamSecici[] secili = Enumerable.Range(0, 3).Select(i => Kopya(prefab, 100f * (i + 1)).GetComponent<ReklamSecici>()).ToArray();
        for (int i = 0; i < 3; i++) secili[i].yukCesidiSec(i);
        K("bekle 1");
        Assert.InRange(serbest.yukCesidiOku(), 0, serbest.reklamResimleri.Length - 1);
        for (int i = 0; i < 3; i++) Assert.Equal(i, secili[i].yukCesidiOku());
        foreach (ReklamSecici r in secili.Append(serbest))
            Assert.Same(r.reklamResimleri[r.yukCesidiOku()], r.reklamPanosu.GetComponent<Renderer>().material.mainTexture);
    }

    // The cargo station's doors swing open while a body stays in the door trigger and close when
    // it leaves.
    [Fact]
    public void YukIstasyonuKapilari()
    {
        Surus();
        Transform prefab = GameObject.Find("YonetimMerkezi").GetComponent<RoadGenerator>().SideObjects[71];
        KapiKontrol kk = Kopya(prefab, 0f).GetComponentInChildren<KapiKontrol>();
        GameObject govde = new GameObject("Govde");
        govde.AddComponent<BoxCollider>();
        govde.AddComponent<Rigidbody>().isKinematic = true;
        govde.transform.position = kk.transform.position;
        K("bekle 100");
        Assert.InRange(kk.kapi1.localEulerAngles.z, 80f, 90f);
        Assert.InRange(kk.kapi2.localEulerAngles.z, 80f, 90f);
        govde.transform.position = kk.transform.position + Vector3.up * 1000f;
        K("bekle 100");
        Assert.InRange(kk.kapi1.localEulerAngles.z, 0f, 10f);
        Assert.InRange(kk.kapi2.localEulerAngles.z, 0f, 10f);
    }

    // The user id is drawn once, kept in PlayerPrefs "KullaniciID" across starts and given to
    // analytics, and the game's events reach analytics.
    [Fact]
    public void AnalitikKullaniciKimligi()
    {
        FirebaseAnalytics.Reset();
        Surus();
        int id = PlayerPrefs.GetInt("KullaniciID");
        Assert.InRange(id, 1, 99999999);
        Assert.True(SpinWait.SpinUntil(() => FirebaseAnalytics.UserId != null, 5000));
        Assert.Equal(id.ToString(), FirebaseAnalytics.UserId);
        Assert.True(FirebaseAnalytics.CollectionEnabled);
        Assert.Contains(new LoggedEvent("SMCustom", "Kazanc", 10000), FirebaseAnalytics.Events);

        FirebaseAnalytics.Reset();
        Oyun.Baslat();
        K("bekle 2");
        Assert.Equal(id, PlayerPrefs.GetInt("KullaniciID"));
        Assert.True(SpinWait.SpinUntil(() => FirebaseAnalytics.UserId != null, 5000));
        Assert.Equal(id.ToString(), FirebaseAnalytics.UserId);
    }
}
