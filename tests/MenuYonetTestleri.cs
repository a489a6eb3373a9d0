// The rules MenuYonet's own members carry: the saves under the keys the other classes read, the
// route and the junction arrow, the retarder lever, the distance count and the steering.
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Oturum;

public class MenuYonetTestleri
{
    static void Surukle(Vector2 a, Vector2 b) { K($"surukle {(int)a.x} {(int)a.y} {(int)b.x} {(int)b.y}"); }

    // Settings closed on the map screen and the language chosen at the start land under the keys
    // that mapManager, DynamicTerrainGenerator, GameTimeController and CustomPartsController read
    // on a later start.
    [Fact]
    public void KayitlarOkuyanSiniflarinAnahtarlarinda()
    {
        Surus();
        K("tikla 21");
        K("tikla 23");
        K("tikla 63");
        K("tikla 64");
        K("tikla 65");
        K("tikla 69");
        K("bekle 2");

        // A start where the player picks the language and quits from the start screen.
        var giris = System.Console.In;
        System.Console.SetIn(new System.IO.StringReader("tikla 9\ncik\n"));
        try { Program.Main(); } finally { System.Console.SetIn(giris); }

        Oyun.Baslat();
        K("tikla BaslaButonu");
        K("bekle 20");
        Assert.Equal(1, PlayerPrefs.GetInt("Kyt9"));
        GameObject ym = GameObject.Find("YonetimMerkezi");
        Assert.Equal(3, Alan<int>(ym.GetComponent<mapManager>(), "trafikYogunlugu"));
        Assert.Equal(24, Alan<int>(ym.GetComponent<DynamicTerrainGenerator>(), "subMeshSize"));
        float saat = ym.GetComponent<GameTimeController>().readGameTime();
        K("bekle 100");
        Assert.Equal(saat, ym.GetComponent<GameTimeController>().readGameTime());
    }

    // The route from any junction to a target is a chain of roads, each joining the junction
    // before it to the one after it, ending at the target; the arrow stands at the junction,
    // turned toward the route's first road.
    [Fact]
    public void RotaVeKavsakOku()
    {
        Surus();
        MenuYonet m = Menu;
        Harita map = GameObject.Find("YonetimMerkezi").GetComponent<Harita>();
        Vector3 ofset = GameObject.Find("YonetimMerkezi").GetComponent<mapManager>().getOffset();
        foreach (int hedef in new[] { 5, 33, 40, 64 })
            for (int bas = 0; bas < map.nodeList.Length; bas++)
            {
                if (bas == hedef) continue;
                Ata(m, "gelKavNo", bas);
                Ata(m, "ytsNo", hedef);
                Cagir(m, "kavsaktaYonBul");
                int[] kav = Alan<int[]>(m, "naviKavNo"), yol = Alan<int[]>(m, "naviYolNo");
                Assert.Equal(bas, kav[0]);
                int i = 0;
                for (; kav[i] != hedef; i++)
                {
                    Harita.roadInfo y = map.roadList[yol[i]];
                    Assert.True((y.endNode1 == kav[i] && y.endNode2 == kav[i + 1]) || (y.endNode2 == kav[i] && y.endNode1 == kav[i + 1]),
                        bas + " > " + hedef + ": " + string.Join(",", kav.Take(i + 2)));
                }
                Assert.True(i + 1 == kav.Length || kav[i + 1] == -1);

                Cagir(m, "konumlaYonlendir");
                Transform ok = Alan<Transform>(m, "kavNaviOku");
                Vector2 kp = map.nodeList[bas].pos;
                Vector3 q = ok.position - ofset;
                Assert.True(Vector2.Distance(new Vector2(q.x, q.z), kp) < 1f, "ok " + bas);
                Vector2[] yp = map.roadList[yol[0]].pos;
                Vector2 uc = Vector2.Distance(yp[0], kp) < Vector2.Distance(yp[yp.Length - 1], kp) ? yp[0] : yp[yp.Length - 1];
                float yon = Mathf.Atan2(uc.x - kp.x, uc.y - kp.y) * Mathf.Rad2Deg;
                Assert.True(Mathf.Abs(Mathf.DeltaAngle(yon, ok.eulerAngles.y)) < 15f, bas + " > " + hedef + ": " + yon + " " + ok.eulerAngles.y);
            }
    }

    // Dragging the retarder lever down steps qq.rtd up by one each 30 pixels, at most 5, and up
    // back to 0; each step is shown and handed to the truck.
    [Fact]
    public void RetarderVeGidilenYol()
    {
        Surus();
        MenuYonet m = Menu;
        AraciYapilandirIslet arc = Alan<AraciYapilandirIslet>(m, "arcIslet");
        Vector2 kol = Engine.AllObjects().First(g => g.activeInHierarchy && g.GetComponent<PressEkle>()?.pNo == 7).transform.position;
        Surukle(kol, kol - Vector2.up * 100f);
        Assert.Equal(3, Q.rtd);
        Assert.Equal(3f, Alan<float>(arc, "rtd"));
        Assert.Equal("3", Alan<Text>(m, "rtdText").text);
        Surukle(kol, kol - Vector2.up * 300f);
        Assert.Equal(5, Q.rtd);
        Assert.Equal(5f, Alan<float>(arc, "rtd"));
        Surukle(kol, kol + Vector2.up * 400f);
        Assert.Equal(0, Q.rtd);
        Assert.Equal("0", Alan<Text>(m, "rtdText").text);

        // frameSay: the metres driven on the driving screen add up to the truck's path.
        K("tikla 20");
        K("bekle 60");
        K("bas 1");
        float once = Alan<float>(m, "topMt"), yol = 0;
        for (int i = 0; i < 200; i++)
        {
            Vector3 a = Cekici.transform.position;
            K("bekle 1");
            Vector3 fark = Cekici.transform.position - a;
            fark.y = 0;
            if (fark.magnitude < 5f) yol += fark.magnitude;
        }
        Assert.True(yol > 5f, "yol " + yol);
        Assert.InRange(Alan<float>(m, "topMt") - once, yol * 0.9f, yol * 1.1f);
    }

    // The touch wheel turned clockwise steers right, stops at full lock (qq.cr2 1) and comes back
    // to 0 when let go; with steering type 1 the arrow buttons do the same.
    [Fact]
    public void DireksiyonVeOkTuslari()
    {
        Surus();
        Rect alan = Alan<Rect>(Menu, "dirAlan");
        Vector2 o = new Vector2(alan.center.x, Engine.ScreenHeight - alan.center.y);
        float r = alan.width * 0.35f;
        Vector2[] tur = { o + Vector2.up * r, o + Vector2.right * r, o - Vector2.up * r, o - Vector2.right * r };
        Surukle(tur[0], tur[1]);
        Assert.InRange(Q.cr2, 0.1f, 0.2f);
        for (int i = 1; i < 16; i++) Surukle(tur[i % 4], tur[(i + 1) % 4]);
        Assert.InRange(Q.cr2, 0.85f, 1f);
        K("bekle 60");
        Assert.InRange(Q.cr2, -0.01f, 0.01f);

        Surus(("Kyt71", 1));
        K("bas 4");
        K("bekle 100");
        Assert.Equal(1f, Q.cr2);
        K("birak 4");
        K("bekle 100");
        Assert.Equal(0f, Q.cr2);
        K("bas 3");
        K("bekle 100");
        Assert.Equal(-1f, Q.cr2);
        K("birak 3");
        K("bekle 100");
        Assert.Equal(0f, Q.cr2);
    }
}
