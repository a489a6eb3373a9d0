using System.Linq;
using UnityEngine;
using Xunit;
using static Oturum;

// Traffic: cars of mapManager (carIntelligence) on the streamed roads around the default start
// (road 18 runs north along x = -16658 to junction 5, where roads 21 north, 22 west and 23 east
// begin).
public class TrafikTestleri
{
    static mapManager Yonetim { get { return GameObject.Find("YonetimMerkezi").GetComponent<mapManager>(); } }

    public static carIntelligence[] Arabalar()
    {
        return GameObject.FindGameObjectsWithTag("Cars").Select(g => g.GetComponent<carIntelligence>()).Where(c => c != null).ToArray();
    }

    static Vector3[] Yerler(carIntelligence[] a) { return a.Select(c => c.transform.position).ToArray(); }

    // A car as mapManager makes one: from its first car prefab, placed on a road piece.
    static carIntelligence Araba(int yol, int parca, int yon, int serit)
    {
        Transform t = Object.Instantiate(Yonetim.carPrefabs[0], Vector3.zero - 30f * Vector3.up, Quaternion.identity);
        t.gameObject.tag = "Cars";
        carIntelligence c = t.GetComponent<carIntelligence>();
        c.initCarPos(yol, parca, yon, 20f, serit);
        return c;
    }

    // Heavy traffic mid-way along road 18: cars come at the ends of the streamed road, keep to the
    // right in their lane and drive on; the map screen stops them and the driving screen lets them
    // go; at night their headlights come on.
    [Fact]
    public void ArabalarSeritlerindeGiderHaritadaBeklerGeceFarYakar()
    {
        Surus(("Pos1", 18), ("Pos2", 15), ("Pos3", 0), ("Kyt76", 3));
        K("bekle 300");
        carIntelligence[] a = Arabalar();
        Assert.True(a.Length >= 3, "araba sayısı " + a.Length);
        foreach (carIntelligence c in a)
        {
            Assert.Equal(18, c.currentRoadID);
            float x = c.transform.position.x - Yonetim.getOffset().x + 16658f;
            Assert.True(Mathf.Abs(Mathf.Abs(x) - 5.15f) < 0.3f || Mathf.Abs(Mathf.Abs(x) - 9.05f) < 0.3f, "şeritte değil: " + x);
            Assert.Equal(Mathf.Sign(c.transform.forward.z), Mathf.Sign(x));
        }
        Assert.All(a, c => Assert.False(c.farHalo.activeSelf));

        Vector3[] once = Yerler(a);
        K("bekle 10");
        Assert.True(a.Where((c, i) => c && (c.transform.position - once[i]).magnitude > 1f).Count() >= 3);

        K("tikla 21");
        a = Arabalar();
        once = Yerler(a);
        K("bekle 50");
        Assert.Equal(once, Yerler(a));
        K("tikla StartButonu");
        K("bekle 10");
        Assert.True(a.Where((c, i) => c && (c.transform.position - once[i]).magnitude > 1f).Count() >= 3);

        Ata(GameObject.Find("YonetimMerkezi").GetComponent<GameTimeController>(), "oyunSaati", 18 * 60f);
        K("bekle 510");
        Assert.All(Arabalar(), c => Assert.True(c.farHalo.activeSelf && c.farYuzey.activeSelf));
    }

    // Near a junction the stream ends on the junction's other roads, at the last piece the
    // junction holds, and behind the truck on its own road; cars start there and live.
    [Fact]
    public void KavsaktakiYollarinUcundaArabaDogar()
    {
        Surus(("Pos1", 18), ("Pos2", 27), ("Pos3", 0), ("Kyt76", 3));
        K("bekle 300");
        carIntelligence[] a = Arabalar();
        Assert.True(a.Length >= 3, "araba sayısı " + a.Length);
        Assert.All(a, c => Assert.True(c.currentRoadID == 18 ? c.currentRoadSegment >= 23 : new[] { 21, 22, 23 }.Contains(c.currentRoadID) && c.currentRoadSegment <= 3));
    }

    // At the junction a car in the inner lane goes straight on or turns left, one in the outer lane
    // goes straight on or turns right, never back; it enters the new road at its end and brakes for a
    // turn.
    [Fact]
    public void KavsaktaSeridineGoreDoner()
    {
        Surus(("Pos1", 18), ("Pos2", 27), ("Pos3", 0), ("Kyt76", 1));
        // Southbound on road 21 toward junction 5: left is road 23 (east), right is road 22 (west).
        carIntelligence ic = Araba(21, 1, -1, 1), dis = Araba(21, 1, -1, 2);
        bool icDondu = false, disDondu = false;
        for (int i = 0; i < 1000 && !(icDondu && disDondu); i++)
        {
            K("bekle 1");
            foreach (var (c, izin) in new[] { (ic, new[] { 18, 23 }), (dis, new[] { 18, 22 }) })
            {
                if (c.currentRoadID == 21 || (c == ic ? icDondu : disDondu)) continue;
                Assert.Contains(c.currentRoadID, izin);
                Harita h = GameObject.Find("YonetimMerkezi").GetComponent<Harita>();
                Harita.roadInfo r = h.roadList[c.currentRoadID];
                Assert.Equal(r.endNode1 == 5 ? 0 : r.pos.Length - 1, c.currentRoadSegment);
                K("bekle 3");
                Assert.Equal(c.currentRoadID != 18, c.stopLight.activeSelf);
                if (c == ic) icDondu = true; else disDondu = true;
            }
        }
        Assert.True(icDondu && disDondu);
    }

    // Something standing in the lane ahead: the car brakes with its stop light on and stays behind
    // it; once it is gone the car drives on and the stop light goes out. A car put where no road
    // is built is removed, and so is one whose spot is taken on the map screen; each is counted
    // off once.
    [Fact]
    public void EngeldeDururYolsuzKalincaSilinir()
    {
        Surus(("Kyt76", 1));
        carIntelligence c = Araba(18, 24, -1, 1);
        K("bekle 1");
        Vector3 dogdu = c.transform.position - Yonetim.getOffset();
        K("bekle 19");
        Assert.False(c.stopLight.activeSelf);
        GameObject engel = new GameObject("Engel");
        engel.AddComponent<BoxCollider>().size = new Vector3(2f, 3f, 4f);
        engel.transform.position = c.transform.position + c.transform.forward * 12f;
        engel.transform.rotation = c.transform.rotation;
        K("bekle 10");
        Assert.True(c.stopLight.activeSelf);
        K("bekle 200");
        Vector3 durdu = c.transform.position;
        K("bekle 20");
        Assert.Equal(durdu, c.transform.position);
        Assert.True((engel.transform.position - durdu).magnitude > 2f);
        Object.Destroy(engel);
        K("bekle 100");
        Assert.True((c.transform.position - durdu).magnitude > 3f);
        Assert.False(c.stopLight.activeSelf);

        int sayi = Alan<int>(Yonetim, "totalNumCars");
        carIntelligence yolsuz = Araba(18, 10, 1, 1);
        K("bekle 2");
        Assert.False(yolsuz);
        Assert.Equal(sayi - 1, Alan<int>(Yonetim, "totalNumCars"));

        K("tikla 21");
        GameObject dolu = new GameObject("Dolu");
        dolu.AddComponent<BoxCollider>().size = new Vector3(40f, 3f, 40f);
        dolu.transform.position = dogdu + Yonetim.getOffset() + Vector3.up * 1.5f;
        sayi = Alan<int>(Yonetim, "totalNumCars");
        carIntelligence yersiz = Araba(18, 24, -1, 1);
        K("bekle 2");
        Assert.False(yersiz);
        Assert.Equal(sayi - 1, Alan<int>(Yonetim, "totalNumCars"));
    }

    // A car hit by the truck is thrown free; once it has come to rest, even tipped slightly
    // forward, it takes to its road again.
    [Fact]
    public void CarpilanArabaDurulincaYolunaDoner()
    {
        Surus(("Kyt76", 1));
        Araba(18, 24, -1, 1);
        K("bekle 20");
        K("carp cekici 0 araba");
        carIntelligence c = Arabalar().Single(a => Alan<bool>(a, "carpti"));
        c.transform.eulerAngles = new Vector3(-2f, c.transform.eulerAngles.y, 0f);
        K("bekle 520");
        Assert.False(Alan<bool>(c, "carpti"));
        Vector3 durdu = c.transform.position;
        K("bekle 200");
        Assert.True((c.transform.position - durdu).magnitude > 3f);
    }
}
