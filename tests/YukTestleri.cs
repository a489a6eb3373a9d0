using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Oturum;

// Cargo stations, loads, coupling, navigation, delivery and cancelling, on road 18 next to
// Ankara's cargo station (station 5, on piece 28, 49 units left of the lane).
public class YukTestleri
{
    static readonly (string, object)[] Ankara = { ("Pos1", 18), ("Pos2", 28), ("Pos3", 0), ("Kyt71", 2) };

    // The same place with a load on a type 1 trailer (cargo 2) from station ist for station yts.
    static (string, object)[] Yuklu(int ist, int yts, int hasar)
    {
        return Ankara.Concat(new (string, object)[] { ("Kyt52", 2), ("Kyt51", 1), ("Kyt54", ist), ("Kyt55", yts), ("Kyt67", hasar) }).ToArray();
    }

    static MenuYonet M { get { return Menu; } }
    static int Para { get { return Alan<int>(M, "kazanc"); } }
    static Transform Bul(string ad) { return GameObject.Find(ad).transform; }
    static Vector3 Ofset { get { return GameObject.Find("YonetimMerkezi").GetComponent<mapManager>().getOffset(); } }

    // Engine on, a short left turn off the road into the station yard, stop, and the periodic
    // check that finds the yard.
    static void Avluya()
    {
        K("tikla 20"); K("bekle 60");
        K("egim -0.6"); K("bas 1"); K("bekle 180"); K("birak 1"); K("egim 0");
        K("bas 2"); K("bekle 60"); K("birak 2"); K("bekle 200");
    }

    // The truck backed up to the chosen trailer: its hitch on the coupling point, in line.
    static void Bagla()
    {
        Transform c = Cekici.transform;
        c.eulerAngles = Vector3.up * GameObject.Find("Dorse" + Q.drsId).transform.eulerAngles.y;
        c.position = Q.dorBagPos + c.forward * 0.6f + Vector3.up * 0.5f;
        K("bekle 40");
    }

    // The coupled trailer parked at p with yaw a, the truck in line in front of it.
    static void Park(Vector3 p, float a)
    {
        Transform c = Cekici.transform, d = Bul("DorseYuk");
        float boy = Vector3.Dot(c.position - d.position, c.forward);
        c.eulerAngles = d.eulerAngles = Vector3.up * a;
        d.position = p + Vector3.up * 0.7f;
        c.position = d.position + c.forward * boy - Vector3.up * 0.1f;
        K("bekle 40");
    }

    static string Mesaj()
    {
        return string.Join("\n", K("ekran").Split('\n').Where(s => s.StartsWith("Mesajlar/")));
    }

    // The station fills its slots, the load button opens the load screen, 46 takes the shown
    // trailer, backing onto it couples it: load saved, message, load bar and the exit arrow.
    [Fact]
    public void YukSecilirBaglanir()
    {
        Surus(Ankara);
        Avluya();
        Transform slots = Bul("Slots");
        int[] yer = Alan<int[]>(M, "yukSlotlari");
        Assert.Equal(yer.Count(y => y == 1), Enumerable.Range(0, slots.childCount).Count(i => slots.GetChild(i).name.StartsWith("Dorse")));
        Assert.Equal("TeslimSlotu", slots.GetChild(System.Array.IndexOf(yer, 20)).name);

        K("tikla 111");
        Assert.Equal(13, Q.ekrNo);
        string ilk = Mesaj();
        int navlun = Alan<int>(M, "navlun"), ton = Alan<int>(M, "yukTon"), km = Alan<int>(M, "yukMesKm");
        Assert.Equal((int)(ton * km * Alan<float>(M, "brFiyat") * 0.1f + km * Alan<float>(M, "brFiyat") * 8), navlun);
        Assert.Contains("Ankara", ilk);
        Assert.Contains(km + "</color> Km", ilk);
        Assert.Contains(navlun.ToString("### ### ###"), ilk);
        K("tikla 47");
        Assert.NotEqual(ilk, Mesaj());
        K("tikla 45");
        Assert.Equal(ilk, Mesaj());

        int secilen = Q.drsId, hedef = Alan<int[]>(M, "tesYeri")[secilen];
        K("tikla 46"); K("bekle 10");
        Assert.Equal(12, Q.ekrNo);
        Transform dorse = Bul("Dorse" + secilen);
        Assert.Equal(dorse.position + Vector3.up * 5f, Bul("JointOku").position);

        Bagla();
        Assert.Equal(2, Alan<int>(M, "yukNo"));
        Assert.Equal("2", Kayit("Kyt52"));
        Assert.Equal(hedef.ToString(), Kayit("Kyt55"));
        Assert.NotNull(GameObject.Find("DorseYuk"));
        string yeni = Mesaj();
        string hedefAd = Alan<string>(M, "teslimYerim");
        Assert.Contains("Ankara | " + hedefAd + " | " + Alan<string>(M, "yukAdi") + " | " + ton + " | ", yeni);
        Assert.Contains(navlun.ToString("### ### ###"), yeni);
        Assert.Equal(hedefAd, Alan<Text>(M, "yukTx2").text);
        Assert.Equal(navlun.ToString("### ### ###") + " Tl", Alan<Text>(M, "yukTx6").text);

        // Afyonkarahisar lies west of Ankara's junction: the arrow at the road by the station
        // points north, to junction 5 at the end of road 18.
        Assert.Equal(2, hedef);
        Harita h = GameObject.Find("YonetimMerkezi").GetComponent<Harita>();
        Transform ok = Bul("kavYonOku1");
        Vector2 yp = h.roadList[18].pos[28];
        Assert.True(Vector2.Distance(new Vector2(ok.position.x, ok.position.z), new Vector2(yp.x, yp.y) + new Vector2(Ofset.x, Ofset.z)) < 0.01f);
        Assert.Equal(0f, ok.eulerAngles.y, 1);
    }

    // Cancelling (map screen 21, 28, 109): the fee is 20 % of the freight unless the offered
    // video is watched; the trailer goes. Browsing covers every trailer of the station (nine
    // here), wraps round, and skips a trailer once taken.
    [Fact]
    public void YuktenCaymaVeGezinme()
    {
        Surus(Ankara);
        Avluya();
        K("tikla 111");
        int n = Alan<int>(M, "dorSys");
        var gorulen = new System.Collections.Generic.List<int>();
        for (int i = 0; i < n; i++) { gorulen.Add(Q.drsId); K("tikla 47"); }
        Assert.Equal(Enumerable.Range(0, n), gorulen);
        Assert.Equal(0, Q.drsId);
        K("tikla 45");
        Assert.Equal(n - 1, Q.drsId);
        K("tikla 47");

        int para = Para;
        K("tikla 46"); Bagla();
        K("tikla 21"); K("tikla 28");
        Assert.Contains(">" + ((int)(Alan<int>(M, "navlun") * 0.2f)).ToString("### ### ###").Trim() + "<", Mesaj());
        K("tikla 109"); K("tikla 109");
        Assert.Equal(para, Para);
        Assert.Equal(-1, Alan<int>(M, "yukNo"));
        Assert.Equal("-1", Kayit("Kyt52"));
        K("bekle 2");
        Assert.Null(GameObject.Find("DorseYuk"));

        K("tikla 29"); K("bekle 200");
        K("tikla 111");
        Assert.Equal(1, Q.drsId);
        for (int i = 0; i < n; i++) { Assert.NotEqual(0, Q.drsId); K("tikla 47"); }
        K("tikla 46"); Bagla();
        int ceza = (int)(Alan<int>(M, "navlun") * 0.2f);
        K("reklam erken acik");
        try { K("tikla 21"); K("tikla 28"); K("tikla 109"); K("tikla 109"); }
        finally { K("reklam erken kapali"); }
        Assert.Equal(para - ceza, Para);
        Assert.Equal((para - ceza).ToString(), Kayit("Kyt61"));

        K("tikla 29"); K("bekle 200");
        K("tikla 111"); K("tikla 46"); Bagla();
        para = Para; ceza = (int)(Alan<int>(M, "navlun") * 0.2f);
        GameObject.Find("AdmobObject").GetComponent<AdmobController>().videoHazir = false;
        K("tikla 21"); K("tikla 28"); K("tikla 109");
        Assert.Equal(para - ceza, Para);
        Assert.Equal(-1, Alan<int>(M, "yukNo"));
    }

    // Parking at the destination: the trailer must be within 1 unit and 5 degrees of the
    // delivery slot; then the freight less the damage (at most half of it) plus the 3000 bonus
    // is paid, saved, and the trailer stays in the slot.
    [Fact]
    public void ParkEderekTeslim()
    {
        Surus(Yuklu(4, 5, 100000));
        Avluya();
        Transform slot = Bul("TeslimSlotu");
        float a = slot.eulerAngles.y;
        int para = Para, navlun = Alan<int>(M, "navlun");
        Park(slot.position + slot.right * 1.2f, a);
        Park(slot.position, a + 6f);
        Park(slot.position - slot.forward * 1.2f, a);
        Assert.Equal(2, Alan<int>(M, "yukNo"));
        Park(slot.position + slot.right * 0.6f, a - 4f);
        Assert.Equal(-1, Alan<int>(M, "yukNo"));
        int kazanc = para + navlun - navlun / 2 + 3000;
        Assert.Equal(kazanc, Para);
        Assert.Equal(kazanc.ToString(), Kayit("Kyt61"));
        Assert.Equal("0", Kayit("Kyt67"));
        Assert.Equal("-1", Kayit("Kyt52"));
        Assert.Contains("3 000", Mesaj());
        Transform d = Bul("DorseTes");
        Assert.True(d.GetComponent<Rigidbody>().isKinematic);
        K("bekle 100");
        Assert.True(Vector3.Distance(d.position, slot.position) < 1f);
    }

    // Within 2 km of the destination the load button offers the easy delivery: by video (26)
    // or, with no video ready, plainly (24); no bonus, damage under half taken off in full.
    // Far from it the button does not show.
    [Fact]
    public void KolayTeslim()
    {
        Surus(Yuklu(4, 5, 3000));
        Avluya();
        int para = Para, navlun = Alan<int>(M, "navlun");
        K("tikla 111");
        Assert.Equal(26, Alan<int>(M, "msjNo"));
        K("tikla 109");
        Assert.Equal(para + navlun - 3000, Para);
        Assert.Equal("-1", Kayit("Kyt52"));

        Surus(Yuklu(4, 5, 0));
        GameObject.Find("AdmobObject").GetComponent<AdmobController>().videoHazir = false;
        Avluya();
        para = Para;
        K("tikla 111");
        Assert.Equal(24, Alan<int>(M, "msjNo"));
        K("tikla 109");
        Assert.Equal(para + Alan<int>(M, "navlun"), Para);

        Surus(Yuklu(5, 2, 0));
        Avluya();
        Assert.StartsWith("Ekranda yok", K("tikla 111"));
    }

    static float Yon(Vector2 a, Vector2 b)
    {
        return (Mathf.Atan2(b.x - a.x, b.y - a.y) * Mathf.Rad2Deg + 360f) % 360f;
    }

    // With a load for Afyonkarahisar the route from Ankara runs over junctions 5, 25 and 42;
    // at each junction reached the blue arrow stands over it, turned toward the route's next
    // road; the map marks the target, the load bar follows the distance left.
    [Fact]
    public void KavsaklardaYonOku()
    {
        // A piece before the station, out of its yard.
        Surus(Yuklu(5, 2, 0).Append(("Pos2", (object)27)).ToArray());
        K("tikla 20"); K("bekle 200");
        Harita h = GameObject.Find("YonetimMerkezi").GetComponent<Harita>();
        Assert.Equal(5, Alan<int>(M, "gelKavNo"));
        Assert.Equal(new[] { 5, 25, 42, 2, -1 }, Alan<int[]>(M, "naviKavNo").Take(5));
        Assert.Equal(new[] { 22, 78, 10 }, Alan<int[]>(M, "naviYolNo").Take(3));
        Transform ok = Bul("kavYonOku1");
        Vector2 k = h.nodeList[5].pos;
        Assert.True(Vector2.Distance(new Vector2(ok.position.x - Ofset.x, ok.position.z - Ofset.z), k) < 0.01f);
        Assert.Equal(Yon(k, h.roadList[22].pos[1]), ok.eulerAngles.y, 1);
        K("tikla 21");
        Assert.Equal(Cagir(M, "posConvert", h.nodeList[2].pos), Alan<Transform>(M, "hedefSehir").localPosition);
        K("tikla 29");

        Surus(("Pos1", 22), ("Pos2", 131), ("Pos3", 260), ("Kyt52", 2), ("Kyt51", 1), ("Kyt54", 5), ("Kyt55", 2));
        K("tikla 20"); K("bekle 60"); K("bas 1");
        for (int i = 0; i < 30 && Alan<int>(M, "gelKavNo") != 25; i++) K("bekle 100");
        Assert.Equal(25, Alan<int>(M, "gelKavNo"));
        k = h.nodeList[25].pos;
        ok = Bul("kavYonOku1");
        Assert.True(Vector2.Distance(new Vector2(ok.position.x - Ofset.x, ok.position.z - Ofset.z), k) < 0.01f);
        Assert.Equal(Yon(k, h.roadList[78].pos[1]), ok.eulerAngles.y, 1);
        float msf = Alan<float>(M, "msf"), km = Alan<int>(M, "yukMesKm");
        Assert.Equal((int)msf + " Km", Alan<Text>(M, "yukTx4").text);
        Assert.Equal((km - msf) / km, Alan<Transform>(M, "gidilenYol").GetComponent<Image>().fillAmount, 3);
    }
}
