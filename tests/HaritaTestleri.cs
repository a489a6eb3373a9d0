// The rules the map's callers rest on, read through the game's own Harita as the driving scene
// loads it, and the terrain parts MeshGenerator builds from the height map.
using System.Linq;
using UnityEngine;
using Xunit;
using static Oturum;

public class HaritaTestleri
{
    // Each road's ends list it with the other end as neighbour, each connection names a road
    // ending at its node, every province's cargo station lies within 2 km of its station, and
    // the default start is an interior piece of road 18.
    [Fact]
    public void YolAgiIstasyonlarVeBaslangic()
    {
        Surus();
        Harita map = GameObject.Find("YonetimMerkezi").GetComponent<Harita>();
        for (int r = 0; r < map.roadList.Length; r++)
        {
            Harita.roadInfo y = map.roadList[r];
            foreach ((int uc, int oteki) in new[] { (y.endNode1, y.endNode2), (y.endNode2, y.endNode1) })
            {
                int[,] c = map.nodeList[uc].connections;
                Assert.True(Enumerable.Range(0, c.GetLength(0)).Any(k => c[k, 1] == r && c[k, 0] == oteki), "yol " + r + " kavşak " + uc);
            }
        }
        for (int n = 0; n < map.nodeList.Length; n++)
        {
            int[,] c = map.nodeList[n].connections;
            for (int k = 0; k < c.GetLength(0); k++)
            {
                Harita.roadInfo y = map.roadList[c[k, 1]];
                Assert.True((y.endNode1 == n && y.endNode2 == c[k, 0]) || (y.endNode2 == n && y.endNode1 == c[k, 0]), "kavşak " + n + " bağlantı " + k);
            }
        }

        MenuYonet m = Menu;
        float[] enYakin = Enumerable.Repeat(float.MaxValue, m.stationList.Length).ToArray();
        Harita.sideObjectList[][] yanlar = Alan<Harita.sideObjectList[][]>(map, "yolObjeleri");
        for (int r = 0; r < map.roadList.Length; r++)
        {
            Assert.Equal(map.roadList[r].pos.Length - 2, yanlar[r].Length);
            foreach (Harita.sideObjectList p in yanlar[r].Where(p => p.objID != null))
                for (int i = 0; i < p.objID.Length; i++)
                {
                    if (p.objID[i] < 71 || p.objID[i] > 90) continue;
                    int ist = int.Parse(p.extraInfo[i]) - 1;
                    Ata(m, "tesPos", m.stationList[ist].pos);
                    enYakin[ist] = Mathf.Min(enYakin[ist], (float)Cagir(m, "mesafeKmHesapla", p.pos[i]));
                }
        }
        Assert.Equal(81, m.stationList.Length);
        Assert.All(enYakin, km => Assert.InRange(km, 0f, 2f));

        Assert.Equal(18, Alan<int>(GameObject.Find("YonetimMerkezi").GetComponent<mapManager>(), "currentRoadID"));
        Assert.InRange(24, 1, map.roadList[18].pos.Length - 2);
    }

    // Each of the nine terrain parts has the (size + 1)² vertices and size² quads its window asks
    // for, and a window at the map's edge is cut to the map.
    [Fact]
    public void AraziParcalari()
    {
        Surus();
        DynamicTerrainGenerator dt = GameObject.Find("YonetimMerkezi").GetComponent<DynamicTerrainGenerator>();
        int s = Alan<int>(dt, "subMeshSize");
        foreach (MeshFilter mf in dt.mf)
        {
            Assert.Equal((s + 1) * (s + 1), mf.sharedMesh.vertices.Length);
            Assert.Equal(s * s * 6, mf.sharedMesh.triangles.Length);
        }
        short[,] h = Alan<short[,]>(dt, "hMap");
        MeshData kenar = MeshGenerator.GenerateTerrainMeshPart(h, 0.1f, 0, 32, 1963, 32, 42.42f);
        Assert.Equal(17 * 17, kenar.vertices.Length);
        Assert.Equal(16 * 16 * 6, kenar.triangles.Length);
    }
}
