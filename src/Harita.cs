/*
 * Reads the map from three tab-separated text resources into junctions, roads and per-segment
 * roadside objects, then hands out the side-object lists of up to six roads at a time. Awake reads
 * junctions, then roads, then side objects. The side-object tables are sized from the road point
 * counts, so they must come last. loadSideObjects fills six road slots and reuses the slot loaded
 * earliest once all six are taken. Each slot's list is the same array that was built at load.
 */
using System.Globalization;
using UnityEngine;

public class Harita : MonoBehaviour
{
    [System.Serializable]
    public class nodeInfo
    {
        public Vector2 pos;
        // 1 X kavsak (4 kol), 2 T kavsak (3 kol)
        public int type;
        public float angle;
        // [k,0] komsu kavsak, [k,1] aradaki yol
        public int[,] connections;
    }

    [System.Serializable]
    public class roadInfo
    {
        // endNode1'den endNode2'ye yol noktalari
        public Vector2[] pos;
        public int endNode1;
        public int endNode2;
    }

    [System.Serializable]
    public class sideObjectList
    {
        public int[] objID;
        public float[] angle;
        public Vector2[] pos;
        public string[] extraInfo;
    }

    public nodeInfo[] nodeList;
    public roadInfo[] roadList;

    public int road1ID, road2ID, road3ID, road4ID, road5ID, road6ID;
    public sideObjectList[] road1ObjectList, road2ObjectList, road3ObjectList,
        road4ObjectList, road5ObjectList, road6ObjectList;

    // Her yolun parca basina (parca no - 1) yan objeleri
    private sideObjectList[][] yolObjeleri;
    /// <summary>
    /// Load stamp for each slot, taken from yuklemeSayaci; the smallest stamp marks the slot that
    /// was filled earliest.
    /// </summary>
    private int[] slotSirasi = new int[6];
    private int yuklemeSayaci;

    void Awake()
    {
        // -1 marks an empty slot, and loadSideObjects takes the first slot still holding -1.
        road1ID = -1;
        road2ID = -1;
        road3ID = -1;
        road4ID = -1;
        road5ID = -1;
        road6ID = -1;

        kavsaklariOku();
        yollariOku();
        yanObjeleriOku();
    }

    /// <summary>
    /// Nodes.txt: x, y, tip, aci, sonra her baglanti icin "komsu,yol".
    /// </summary>
    private void kavsaklariOku()
    {
        string[] satirlar = satirlariOku("Nodes");
        nodeList = new nodeInfo[satirlar.Length];
        for (int i = 0; i < satirlar.Length; i++)
        {
            string[] d = satirlar[i].Split('\t');
            nodeInfo n = new nodeInfo();
            n.pos = new Vector2(sayi(d[0]), sayi(d[1]));
            n.type = int.Parse(d[2]);
            n.angle = sayi(d[3]);
            // Every field after the fourth is one connection, so a line with three
            // "neighbour,road" pairs gives a 3x2 array.
            n.connections = new int[d.Length - 4, 2];
            for (int k = 4; k < d.Length; k++)
            {
                string[] b = d[k].Split(',');
                n.connections[k - 4, 0] = int.Parse(b[0]);
                n.connections[k - 4, 1] = int.Parse(b[1]);
            }
            nodeList[i] = n;
        }
    }

    /// <summary>
    /// Roads.txt: endNode1, endNode2, sonra her nokta icin "x,y".
    /// </summary>
    private void yollariOku()
    {
        string[] satirlar = satirlariOku("Roads");
        roadList = new roadInfo[satirlar.Length];
        for (int i = 0; i < satirlar.Length; i++)
        {
            string[] d = satirlar[i].Split('\t');
            roadInfo r = new roadInfo();
            r.endNode1 = int.Parse(d[0]);
            r.endNode2 = int.Parse(d[1]);
            // Two end-node fields come before the points, so a line with seven fields holds five
            // points.
            r.pos = new Vector2[d.Length - 2];
            for (int k = 2; k < d.Length; k++)
            {
                r.pos[k - 2] = nokta(d[k]);
            }
            roadList[i] = r;
        }
    }

    /// <summary>
    /// SideObjects.txt: yol, parca no, obje no, aci, "x,y", ek bilgi.
    /// </summary>
    private void yanObjeleriOku()
    {
        yolObjeleri = new sideObjectList[roadList.Length][];
        for (int i = 0; i < roadList.Length; i++)
        {
            // A road of n points gets n - 2 segment entries; side-object lines give part numbers
            // 1..n-2, stored at index part - 1.
            yolObjeleri[i] = new sideObjectList[roadList[i].pos.Length - 2];
            for (int j = 0; j < yolObjeleri[i].Length; j++)
            {
                yolObjeleri[i][j] = new sideObjectList();
            }
        }

        string[] satirlar = satirlariOku("SideObjects");
        for (int i = 0; i < satirlar.Length; i++)
        {
            string[] d = satirlar[i].Split('\t');
            sideObjectList s = yolObjeleri[int.Parse(d[0])][int.Parse(d[1]) - 1];
            // The four arrays start null; Array.Resize creates them for a segment's first object
            // and grows them together, so index k matches across all four.
            int k = s.objID == null ? 0 : s.objID.Length;
            System.Array.Resize(ref s.objID, k + 1);
            System.Array.Resize(ref s.angle, k + 1);
            System.Array.Resize(ref s.pos, k + 1);
            System.Array.Resize(ref s.extraInfo, k + 1);
            s.objID[k] = int.Parse(d[2]);
            s.angle[k] = sayi(d[3]);
            s.pos[k] = nokta(d[4]);
            s.extraInfo[k] = d[5];
        }
    }

    /// <summary>
    /// Yol zaten bir yuvadaysa bir sey yapmaz; yoksa bos yuvaya, bos yuva yoksa en once
    /// yuklenen yuvaya koyar.
    /// </summary>
    public void loadSideObjects(int roadID)
    {
        // A road already in a slot returns here without a new stamp, so reuse follows the order of
        // first load, not of the latest request.
        if (road1ID == roadID || road2ID == roadID || road3ID == roadID ||
            road4ID == roadID || road5ID == roadID || road6ID == roadID)
        {
            return;
        }

        int slot;
        if (road1ID == -1) slot = 0;
        else if (road2ID == -1) slot = 1;
        else if (road3ID == -1) slot = 2;
        else if (road4ID == -1) slot = 3;
        else if (road5ID == -1) slot = 4;
        else if (road6ID == -1) slot = 5;
        else
        {
            // All six slots are full, so the slot with the smallest stamp is taken. With stamps
            // 7,2,3,4,5,6, slot 1 is chosen and then gets stamp 8.
            slot = 0;
            for (int i = 1; i < 6; i++)
            {
                if (slotSirasi[i] < slotSirasi[slot])
                {
                    slot = i;
                }
            }
        }
        yuklemeSayaci++;
        slotSirasi[slot] = yuklemeSayaci;

        if (slot == 0) { road1ID = roadID; road1ObjectList = yolObjeleri[roadID]; }
        else if (slot == 1) { road2ID = roadID; road2ObjectList = yolObjeleri[roadID]; }
        else if (slot == 2) { road3ID = roadID; road3ObjectList = yolObjeleri[roadID]; }
        else if (slot == 3) { road4ID = roadID; road4ObjectList = yolObjeleri[roadID]; }
        else if (slot == 4) { road5ID = roadID; road5ObjectList = yolObjeleri[roadID]; }
        else { road6ID = roadID; road6ObjectList = yolObjeleri[roadID]; }
    }

    private string[] satirlariOku(string ad)
    {
        TextAsset ham = Resources.Load("MapData/" + ad) as TextAsset;
        // Splits on newlines and drops empty entries, so a trailing newline adds no row.
        return ham.text.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
    }

    private Vector2 nokta(string s)
    {
        string[] xy = s.Split(',');
        return new Vector2(sayi(xy[0]), sayi(xy[1]));
    }

    private float sayi(string s)
    {
        // Invariant culture keeps '.' as the decimal separator whatever the device locale.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }
}
