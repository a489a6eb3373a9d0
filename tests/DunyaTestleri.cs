using System.Linq;
using UnityEngine;
using Xunit;
using static Oturum;

// The streamed world: road pieces ("Yol" + road * 1000 + piece), junctions ("Kavsak" + node) with
// their side objects, the terrain tiles, and the recentring near the origin.
public class DunyaTestleri
{
    static mapManager Yonetim { get { return GameObject.Find("YonetimMerkezi").GetComponent<mapManager>(); } }
    static Harita Harita { get { return GameObject.Find("YonetimMerkezi").GetComponent<Harita>(); } }
    static Vector3 Kamyon { get { return GameObject.Find("car").transform.position; } }

    static string Yazi(Transform t, string ad) { return t.Find(ad).GetComponent<TextMesh>().text; }

    // The default start on road 18 facing junction 5: the junction comes with its station, fuel
    // station and signs; the first recentring moves everything by the same whole step, so nothing
    // jumps in view; driving on builds road ahead, removes it behind with its sign, the terrain
    // follows and the position is saved.
    [Fact]
    public void YolOnundeKurulurArkadaSilinirMerkezlemeSicratmaz()
    {
        Surus();
        Transform kavsak = GameObject.Find("Kavsak5").transform;
        Transform tabela = GameObject.Find("Tabela(Clone)").transform;
        Assert.Equal("Eskişehir", Yazi(tabela, "SolYon"));
        Assert.Equal("Kırıkkale", Yazi(tabela, "SagYon"));
        Assert.NotNull(GameObject.Find("YukIstasyonu(Clone)"));
        Assert.NotEmpty(Yazi(GameObject.Find("Benzinlik(Clone)").transform, "Dizel"));
        Assert.Contains(21, new[] { Harita.road1ID, Harita.road2ID, Harita.road3ID, Harita.road4ID, Harita.road5ID, Harita.road6ID });

        // Wait for the first recentring (half a second into the scene) frame by frame.
        var izlenen = new[] { Camera.main.transform, GameObject.Find("Yol18024").transform, kavsak, GameObject.Find("AraziParcasi4").transform };
        Vector3 once = Kamyon, ofset = Yonetim.getOffset();
        Vector3[] yerler = izlenen.Select(t => t.position).ToArray();
        for (int i = 0; i < 100 && Yonetim.getOffset() == ofset; i++)
        {
            once = Kamyon;
            yerler = izlenen.Select(t => t.position).ToArray();
            K("bekle 1");
        }
        Vector3 m = Yonetim.getOffset() - ofset;
        Assert.True(m.x % 12 == 0 && m.z % 16 == 0 && m.y == 0 && m.magnitude > 700, "ofset " + m);
        Assert.True(new Vector2(Kamyon.x, Kamyon.z).magnitude < 20f);
        for (int i = 0; i < izlenen.Length; i++)
            Assert.True((izlenen[i].position - yerler[i] - (Kamyon - once)).magnitude < 0.5f, izlenen[i].name);

        Vector3 zemin = GameObject.Find("AraziParcasi4").GetComponent<MeshCollider>().sharedMesh.vertices[0], basla = Kamyon;
        K("tikla 20");
        K("bekle 60");
        K("bas 1");
        K("bekle 1600");
        Assert.True((Kamyon - basla).z > 260f, "yol " + (Kamyon - basla).z);
        Assert.Null(GameObject.Find("Yol18023"));
        Assert.Null(GameObject.Find("Tabela(Clone)"));
        Assert.NotNull(GameObject.Find("Yol18025"));
        Assert.True(GameObject.Find("AraziParcasi4").GetComponent<MeshCollider>().sharedMesh.vertices[0].z > zemin.z + 150f);
        Assert.True(int.Parse(Kayit("Pos2")) > 24);
        Assert.Equal("18", Kayit("Pos1"));
    }

    // A saved position puts the truck back on its road piece, in the right-hand lane of its saved
    // heading, with the pieces round it built.
    [Fact]
    public void KayitliKonumdanBaslar()
    {
        Surus(("Pos1", 18), ("Pos2", 12), ("Pos3", 180));
        Vector3 p = Kamyon - Yonetim.getOffset();
        Assert.True(Mathf.Abs(p.x + 16667f) < 1f && Mathf.Abs(p.z - 6349.5f) < 5f, "konum " + p);
        Assert.True(GameObject.Find("car").transform.forward.z < -0.99f);
        foreach (int n in new[] { 11, 12, 13 }) Assert.NotNull(GameObject.Find("Yol" + (18000 + n)));
        Assert.Empty(GameObject.FindGameObjectsWithTag("Kavsak"));
    }

    // One piece beyond a junction's pieces, at either end of road 18 and heading away from the
    // junction, the road is built under and ahead of the truck, and driving on saves advancing
    // positions.
    [Fact]
    public void KavsakYanindakiKayittanYolKurulur()
    {
        foreach ((int parca, int aci, int yon) in new[] { (4, 0, 1), (25, 180, -1) })
        {
            Surus(("Pos1", 18), ("Pos2", parca), ("Pos3", aci));
            K("bekle 20");
            for (int n = 0; n < 3; n++) Assert.NotNull(GameObject.Find("Yol" + (18000 + parca + n * yon)));
            K("tikla 20");
            K("bekle 60");
            K("bas 1");
            int onceki = parca;
            for (int i = 0; i < 6; i++)
            {
                K("bekle 500");
                int kayit = int.Parse(Kayit("Pos2"));
                Assert.True((kayit - onceki) * yon >= 0, "parça " + onceki + " -> " + kayit);
                Assert.Equal("18", Kayit("Pos1"));
                Assert.NotNull(GameObject.Find("Yol" + (18000 + kayit + yon)));
                onceki = kayit;
            }
            Assert.True((onceki - parca) * yon >= 4, "parça " + onceki);
        }
    }

    // The recentring moves everything by the same step: the traffic cars with their targets, the
    // road pieces, the junctions, the terrain and the camera's target. Later, when the truck is far
    // from the junction, the stream gives it up with its side objects and frees the side-object
    // slots of its roads.
    [Fact]
    public void MerkezlemeHepsiniTasirUzakKavsakSilinir()
    {
        Surus(("Kyt76", 3));
        K("bekle 300");
        carIntelligence[] a = TrafikTestleri.Arabalar();
        Assert.True(a.Length >= 2);
        Transform[] izlenen = a.Select(c => c.transform).Concat(new[] { "Yol18024", "Kavsak5", "AraziParcasi0", "Showroom" }.Select(n => GameObject.Find(n).transform)).ToArray();
        Vector3[] yerler = izlenen.Select(t => t.position).ToArray();
        Vector3[] hedefler = a.Select(c => c.targetWaypoint).ToArray();
        KameraKontrol kk = Camera.main.GetComponent<KameraKontrol>();
        Vector3 odak = kk.v3, ofset = Yonetim.getOffset();
        Transform kamyon = GameObject.Find("Cekici" + Q.arac).transform;
        kamyon.position += new Vector3(0f, 0f, 720f);
        Cagir(Yonetim, "checkCenterDistance");
        kamyon.position -= new Vector3(0f, 0f, 720f);
        Vector3 m = Yonetim.getOffset() - ofset;
        Assert.Equal(new Vector3(0f, 0f, -720f), m);
        for (int i = 0; i < izlenen.Length; i++) Assert.Equal(yerler[i] + m, izlenen[i].position);
        for (int i = 0; i < a.Length; i++) Assert.Equal(hedefler[i] + m, a[i].targetWaypoint);
        Assert.Equal(odak + m, kk.v3);
        K("bekle 5");

        kamyon.position -= new Vector3(0f, 0f, 500f);
        K("bekle 10");
        Assert.Null(GameObject.Find("Kavsak5"));
        Assert.Null(GameObject.Find("YukIstasyonu(Clone)"));
        Assert.DoesNotContain(21, new[] { Harita.road1ID, Harita.road2ID, Harita.road3ID, Harita.road4ID, Harita.road5ID, Harita.road6ID });
        Assert.NotNull(GameObject.Find("Yol18021"));
        Assert.Null(GameObject.Find("Yol18025"));
    }
}
