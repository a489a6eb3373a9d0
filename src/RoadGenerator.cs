/*
 * Builds road geometry at runtime. This covers quadratic Bezier road pieces whose cross-sections
 * follow raycast terrain heights, barriers along their edges, square junction plates with
 * traffic-light prefabs and corner barriers, and roadside prefabs with sign text. A caller first
 * creates a named parent with yolParcasiIlklendir. yolParcasiOlustur, given the same id, then
 * picks three curve points, fills the shared vert buffer seven vertices per cross-section, and
 * builds both barriers and then the road mesh. Helpers pass data through fields: yMer and yon feed
 * dx and dz, mesSet writes at maSay, and meshObjesiOlustur sets obj for its caller.
 */
using UnityEngine;

public class RoadGenerator : MonoBehaviour
{
    //MESH-RELATED VARIABLES
    private int renNo;
    /// <summary>
    /// Write position in vert, advanced by seven per cross-section. After a piece is built it holds
    /// the first index of the last cross-section, which the barrier and road builders treat as the
    /// piece length.
    /// </summary>
    private int maSay;
    private int mesNo;
    /// <summary>
    /// Parent for every mesh object made by yolAksess and yoluOlustur. It is set to the current
    /// road piece or to a newly made junction object.
    /// </summary>
    private Transform Yollar;
    /// <summary>
    /// Object most recently instantiated by meshObjesiOlustur. Callers set its layer right after
    /// the build call returns.
    /// </summary>
    private Transform obj;
    /// <summary>
    /// Holder prefabs picked by index: 1 for the road surface, 2 for the T junction, 3 for the X
    /// junction, 5 for barriers and 6 for the verge strip.
    /// </summary>
    public Transform[] yRenderi; //Inspector'den yuklenecek
    /// <summary>
    /// Index 0 is placed on X junctions and index 1 on T junctions.
    /// </summary>
    public Transform[] TrafficLights; //Inspector'den yuklenecek
    public Transform[] SideObjects; //Inspector'den yuklenecek
    /// <summary>
    /// Half the side of a junction square. Corners lie at ±15.5 from the centre, so the plate is 31
    /// units across.
    /// </summary>
    private float kavsakSize = 15.5f; 
    /// <summary>
    /// Lift added above sampled terrain for road tops, junction plates and station objects.
    /// </summary>
    private float yolYukseltisi = 0.3f;
    private Vector2[] yol3Nokta;
    private Vector3[] vert;
    /// <summary>
    /// Centre of the cross-section being built, as (x, z).
    /// </summary>
    private Vector2 yMer;
    /// <summary>
    /// Road heading in degrees: 0 along +z and 90 along +x, as computed by yon180.
    /// </summary>
    private float yon;
    private float[] tpH;
    private int tpSys;
    /// <summary>
    /// Half-width offset perpendicular to yon, set by dxz90. yMer ± (dx, dz) gives the two road
    /// edges.
    /// </summary>
    private float dx;
    private float dz;
    /// <summary>
    /// Half road width, set to 13.5 in initParams.
    /// </summary>
    private float yGen;
    private Vector2 dN;
    /// <summary>
    /// Supplies the world offset added to raycast origins and junction positions.
    /// </summary>
    private mapManager mapYonet;

    // Use this for initialization
    void Start()
    {
        // yukseklik and kavsakEkle both need mapYonet, so no road or junction can be built before
        // Start has run.
        mapYonet = GameObject.Find("YonetimMerkezi").GetComponent<mapManager>();
        initParams();
    }

    private void initParams() //Yol parcasi olusturmadan onceki paramatreleri ilklendiren metod
    {
        yol3Nokta = new Vector2[3];
        yGen = 13.5f;
        maSay = 0;
        // At seven vertices per cross-section one piece fits at most 1428 cross-sections. That is
        // a control polygon shorter than about 11,424 units at one section per 8 units.
        vert = new Vector3[10000];
    }

    // Update is called once per frame
    void Update()
    {

    }

    public Transform yolParcasiIlklendir(int id) 
    {
        /*
         * Sisteme yolu meydana getirecek parca eklendi
         * id - parcaya verilen kimlik
         * return = olusturulan gameobject
         */
        renNo = 1;
        // yolParcasiOlustur finds this parent by the name "Yol"+id, so this call must come first
        // for each id.
        GameObject newObj = new GameObject("Yol" + id);
        newObj.tag = "Roads";
        return newObj.transform;
    }

    public void yolParcasiOlustur(int id, int yolTipi, int evre, Vector2 n1, Vector2 n2, Vector2 n3, Vector2 bagliKavsakPos) 
    {
        /*
         * Yol parcasinin 3 noktasi verilerek yol parcasini olustur
         * id - olusturulan yol parcasinin ID'si
         * evre - ayni yoldan devam eden ilk parca=>1,
         *      - ya da, son parcasi
         * n1 , n2 , n3 - yol parcasini tanimlayan 3 nokta
         */

        Yollar = GameObject.Find("Yol" + id).transform;

        // 1 sets the first cross-section to junction height, 2 sets the last one, and 0 sets
        // neither.
        int kavsakBaglantisi = 0;

        // With evre 2 both ends are leg midpoints. Pieces built from overlapping point triples
        // therefore meet at a shared midpoint with the same heading, from n2 toward n3. evre 1
        // starts exactly on n1 and evre 3 ends exactly on n3, each next to a junction. Any other
        // value spans n1 to n3 with no junction height.
        if (evre == 1)
        {
            yol3Nokta[0] = n1;
            yol3Nokta[1] = n2;
            yol3Nokta[2] = (n2 + n3) / 2;
            kavsakBaglantisi = 1;
        }
        else if(evre == 2)
        {
            yol3Nokta[0] = (n1 + n2) / 2;
            yol3Nokta[1] = n2;
            yol3Nokta[2] = (n2 + n3) / 2;
        }
        else if (evre == 3)
        {
            yol3Nokta[0] = (n1 + n2) / 2;
            yol3Nokta[1] = n2;
            yol3Nokta[2] = n3;
            kavsakBaglantisi = 2;
        }
        else
        {
            yol3Nokta[0] = n1;
            yol3Nokta[1] = n2;
            yol3Nokta[2] = n3;
        }

        // The segment count comes from the control legs, not the curve. Legs of 20 and 20 give 40
        // / 8 = 5 segments, and a total under 8 gives 0.
        int parcaSayisi = (int)((((yol3Nokta[0] - yol3Nokta[1]).magnitude + (yol3Nokta[1] - yol3Nokta[2]).magnitude)) / 8); //yol 8-10 metrede bir bölünür
        yolProsesiniCalistir(yolTipi, parcaSayisi, kavsakBaglantisi, bagliKavsakPos);
    }

    private void yolProsesiniCalistir(int yolTipi, int yolParcaSayisi, int kavsakBaglantisi, Vector2 bagliKavsakPos)
    {
        // Seven vertices per cross-section, matching the w table in mesSet.
        int birSetMesYukseklikSayisi = 7;
        maSay = 0;
        // Curve parameter step, for example 0.2 for 5 segments. With 0 segments the middle loop
        // does not run, so only the start and end cross-sections are written.
        float bSet = (float)1 / yolParcaSayisi;
        bool kavsagaBagli = false;

        /*Bezier egrisinin basi*/
        yMer = yol3Nokta[0];
        // p0→p1 is the curve's tangent direction at t = 0.
        yon = yon180(yol3Nokta[0], yol3Nokta[1]);

        if (kavsakBaglantisi == 1) //Ilk yol parcasi kavsak okunu icerisindeyse kavsak yüksekliginin yolla bütünlesmesi icin
        {
            kavsagaBagli = true;
        }

        meshBirSetIlerle(birSetMesYukseklikSayisi, kavsagaBagli, bagliKavsakPos);
        // Reset so that only the first cross-section takes the junction height.
        kavsagaBagli = false;

        /*Bezier egris orta kisimlari*/
        for (int i = 1; i < yolParcaSayisi; i++)
        {
            yMer = Bezier(i * bSet, yol3Nokta[0], yol3Nokta[1], yol3Nokta[2]);
            // The heading points at the next sample, so each cross-section lies across the chord
            // toward the following one.
            yon = yon180(yMer, Bezier(i * bSet + bSet, yol3Nokta[0], yol3Nokta[1], yol3Nokta[2]));
            meshBirSetIlerle(birSetMesYukseklikSayisi, kavsagaBagli, bagliKavsakPos);
        }

        /*Bezier egrisinin bitisi*/
        yMer = yol3Nokta[2];
        // p1→p2 is the tangent direction at t = 1, so the end section matches the next piece's
        // start when evre is 2.
        yon = yon180(yol3Nokta[1], yol3Nokta[2]);
        
        if (kavsakBaglantisi == 2) //Son yol parcasi kavsak okunu icerisindeyse kavsak yüksekliginin yolla bütünlesmesi icin
        {
            kavsagaBagli = true;
        }

        meshBirSetIlerle(birSetMesYukseklikSayisi, kavsagaBagli, bagliKavsakPos);
        
        // Worked example: 5 segments write 6 sections, so maSay is 42 after the last write and 35
        // here. 35 is the first vertex of the last section, and 35 / 7 = 5 quad rows.
        maSay -= birSetMesYukseklikSayisi;
        // Barriers are built before the road surface; both read vert and maSay as left here.
        revizeYap(yolTipi, birSetMesYukseklikSayisi);

        yoluOlustur(birSetMesYukseklikSayisi);
    }

    private void meshBirSetIlerle(int i, bool kavsagaBagli, Vector2 kavsakPos)
    {
        // Must run before mesSet, which reads dx and dz.
        dxz90(yGen); //Eksi derece icin (-yGen ile elde edilen deger ile buradaki degerler birbirlerinin tam tersi olmali!)
        mesSet(maSay, kavsagaBagli, kavsakPos);
        maSay = maSay + i;
    }

    private void dxz90(float l)
    {
        /*
         * "yMer + new Vector2(dx, dz)" yolun +90 derecesini
         * "yMer - new Vector2(dx, dz)" yolun -90 derecesini hesapla
         * dxz90(degr,x,y,l) 
         * l - uzunlugu,
         */
        dx = l * sin(yon + 90);
        // For example, yon 0 gives dx 13.5 and dz 0, so the + side is +x when travelling along +z.
        dz = l * cos(yon + 90);
        
        dN = new Vector2(dx, dz);

    }

    private float sin(float a)
    {
        return Mathf.Sin(a*Mathf.Deg2Rad);
    }

    private float cos(float a)
    {
        return Mathf.Cos(a * Mathf.Deg2Rad);
    }

    private void mesSet(int n, bool kavsagaBagli, Vector2 kavsakPos)
    {
        /*3 noktali bezier egrisinin basi yolu belirlemek icin kullanilir
         * n - vertices arrayindeki pozisyon
         * [..] - yGen degeri uzerinden ilerleyerek olusturulan vertices noktalari
         *    _         _
         *   x,  x.  x  x
         *   \    . .  /  <-- bir set
         *    x. .x---x
         */

        float solYukseklik = yukseklik(yMer - new Vector2(dx, dz));
        float sagYukseklik = yukseklik(yMer + new Vector2(dx, dz));
        float yHst;
        float yAlt;

        // Next to a junction, top and centre both take the junction height so the road meets the
        // plate level. Otherwise the top sits 0.3 above the highest of centre and both edges, and
        // the centre vertex sits 0.2 lower, giving a shallow dip along the middle.
        if (kavsagaBagli)
        {
            yHst = kavsakYuksekligi(kavsakPos);
            yAlt = yHst;
        }
        else
        {
            float yolMerkezi = yukseklik(yMer);
            yHst = Mathf.Max(yolMerkezi, Mathf.Max(solYukseklik, sagYukseklik)) + yolYukseltisi;
            yAlt = yHst - 0.2f;
        }

        // Lateral offsets in units of half-width: ±1 are the road edges at 13.5, ±0.144 is about
        // 1.94 and ±1.28 is about 17.28. The outer pair takes the terrain heights sampled at the
        // road edges, so the shoulder slopes down to ground. Indices 1 and 5 are the left and
        // right road edges that the barriers follow.
        float[] w = new float[] { -1.28f, -1f, -0.144f, 0, 0.144f, 1f, 1.28f };
        float[] yl = new float[] { solYukseklik, yHst, yHst, yAlt, yHst, yHst, sagYukseklik};
        for (int i = 0; i < w.Length; i++)
        {
            vert[n + i] = new Vector3(yMer.x + w[i] * dx, yl[i] , yMer.y + w[i] * dz);
        }
    }

    private float yukseklik(Vector2 n)
    {
        /*
         * Belirtilen noktadan yuksekligi dondurur
         * n - rayi gönderilen nokta 
         */
        int mask = 1 << 12; //MapMesh mask degeri
        RaycastHit bilgi;
        // The ray starts 5000 above the map offset and runs 10000 down, so only layer-12 hits in
        // that span count. A miss returns 0.
        Ray r = new Ray(new Vector3(n.x, 5000, n.y) + mapYonet.getOffset(), Vector3.down);
        float height;
        if (Physics.Raycast(r, out bilgi, 10000, mask))
        {
            height = bilgi.point.y;
        }
        else
        {
            height = 0;
        }
        return height;
    }



    public Vector2 Bezier(float t, Vector2 a, Vector2 b, Vector2 c)
    {
        /* 3 noktali (karesel) Bezier egrisi uzerinde t (0-1) degerine karsilik gelen noktayi
         * iki asamali lineer interpolasyon ile dondurur
         */
        Vector2 i1 = Vector2.Lerp(a, b, t);
        Vector2 i2 = Vector2.Lerp(b, c, t);
        // Example with t 0.5, a (0,0), b (10,0) and c (10,10): i1 is (5,0), i2 is (10,5) and the
        // result is (7.5,2.5).
        return Vector2.Lerp(i1, i2, t);
    }

    private float yon180(Vector2 n1, Vector2 n2)
    {
        /* n2 - n1 noktalarinin x,y degerlerine gore
         * acisal cevap degeri dondurur, atan2 bu konuda
         * istenen degerleri iki noktanin x,y degerlerine gore hesaplar
         */
        Vector2 dif = n2 - n1;
        // x is passed first, so 0 degrees points along +y (world z). For example, (1,0) gives 90
        // and (0,-1) gives 180.
        return Mathf.Atan2(dif.x, dif.y) * Mathf.Rad2Deg;
    }

    private void revizeYap(int yolTipi, int yolNoktaSayisi)
    {
        yolBariyeri(yolTipi, yolNoktaSayisi);
    }

    private void yolBariyeri(int yolTipi, int yolNoktaSayisi)
    {
        int i = 1; //Bariyer mesh'inde s?ra say?s?. E? y?kseltilerek bariyerin 3. boyutu olu?turulabilir. Bariyer k?sm?n?n tekrar kullan?labilmesi i?in olu?turuldu.
        int j = maSay / yolNoktaSayisi; //Bariyer mesh'inde s?ra say?s?.
        // j is the number of quad rows, for example 5 when maSay is 35. The grid holds a top and
        // bottom pair per cross-section, 2 × (j+1) vertices.
        int k = (i + 1) * (j + 1);
        Vector3[] vertB = new Vector3[k];
        //duz yol için bariyer
        k = 0;
        // k steps by two per cross-section, so (k*7)/2 + 1 is vertex 1 of that section, the left
        // road edge. The top vertex sits 3.5 above it.
        for (; k < 2 * maSay / yolNoktaSayisi + 1; k += 2)
        {
            vertB[k] = vert[((k * yolNoktaSayisi) / 2) + 1]; //Mesh'in orta kesiminden başla çünkü yol mesh'i orda hesaplanmaya başlıyor.
            vertB[k].y += 3.5f;

            vertB[k + 1] = vert[((k * yolNoktaSayisi) / 2) + 1];
            if ((yolTipi == 3)) //Otoban DUZ yol
            {
                // Ratio of a 70-unit gap to the straight distance between the outer left vertices
                // of the first and last sections. Example: distance 140 and maSay 35 give a ratio
                // of 0.5 and m = round(8.75) = 9. Sections starting at vertices 14 and 21 fall
                // inside (9, 26) and drop 15.9, which puts that barrier below the road. A distance
                // under 70 makes m 0, which drops every section except the two ends.
                float oranUzaklik = 70 / (vert[maSay] - vert[0]).magnitude; //Baslangic ile bitis noktalari arasindaki yuzdelik (0-1) arasi bir deger hesaplanir
                int m = Mathf.Max(Mathf.RoundToInt((0.5f - oranUzaklik / 2) * maSay), 0);
                if (k * yolNoktaSayisi / 2 > m && k * yolNoktaSayisi / 2 < maSay - m)
                {
                    vertB[k].y -= 15.9f;
                    vertB[k + 1].y -= 15.9f;
                }
            }
            else if (yolTipi == 5) //Devlet DUZ yol
            {
                float oranUzaklik = 25 / (vert[maSay] - vert[0]).magnitude;
                int m = Mathf.Max(Mathf.RoundToInt((0.5f - oranUzaklik / 2) * maSay), 0);
                if (k * yolNoktaSayisi / 2 > m && k * yolNoktaSayisi / 2 < maSay - m)
                {
                    vertB[k].y -= 10.9f;
                    vertB[k + 1].y -= 10.9f;
                }
            }
        }
        yolAksess("BariyerSol", i, j, 5, vertB);
        // obj is the barrier yolAksess has just made.
        obj.gameObject.layer = 11;

        //sa? bariyer
        vertB = new Vector3[(i + 1) * (j + 1)];
        int x = 0;
        // Sections are walked from last to first while x fills vertB from the front. This reverses
        // the right barrier's vertex order, and with it its triangle winding, relative to the left
        // barrier. It follows vertex 5, the right road edge. Types 2 and 4 drop its middle, while
        // types 3 and 5 drop the left barrier's middle.
        k = (2 * maSay / yolNoktaSayisi);
        for (; k >= 0; k -= 2)
        {
            x = ((2 * maSay / yolNoktaSayisi) - k);
            vertB[x] = vert[((k * yolNoktaSayisi) / 2) + 5]; ; //Mesh'in orta kesiminden başla çünkü yol mesh'i orda hesaplanmaya başlıyor.
            vertB[x].y += 3.5f;

            vertB[x + 1] = vert[((k * yolNoktaSayisi) / 2) + 5];
            if (yolTipi == 2) //Otoban
            {
                float oranUzaklik = 70 / (vert[maSay] - vert[0]).magnitude;
                int m = Mathf.Max(Mathf.RoundToInt((0.5f - oranUzaklik / 2) * maSay), 0);
                if ((k * yolNoktaSayisi / 2) > m && (k * yolNoktaSayisi / 2) < maSay - m)
                {
                    vertB[x].y -= 15.9f;
                    vertB[x + 1].y -= 15.9f;
                }
            }
            else if (yolTipi == 4)//Devlet
            {
                float oranUzaklik = 25 / (vert[maSay] - vert[0]).magnitude;
                int m = Mathf.Max(Mathf.RoundToInt((0.5f - oranUzaklik / 2) * maSay), 0);
                if ((k * yolNoktaSayisi / 2) > m && (k * yolNoktaSayisi / 2) < maSay - m)
                {
                    vertB[x].y -= 10.9f;
                    vertB[x + 1].y -= 10.9f;
                }
            }
        }
        yolAksess("BariyerSag", i, j, 5, vertB);
        obj.gameObject.layer = 11;
    }

    private void yolSahanligi()
    {
        int degeriAtla = 8;
        int i = 1; //Bariyer mesh'inde s?ra say?s?. E? y?kseltilerek bariyerin 3. boyutu olu?turulabilir. Bariyer k?sm?n?n tekrar kullan?labilmesi i?in olu?turuldu.
        // Takes vertex pairs from vert at indices n*8 (0, 16, 32, …), spreads each pair through
        // birAdimSahanlik and lowers it 0.4. The last pair is then rewritten from maSay so the
        // strip ends on the last cross-section.
        int j = (maSay / (2 * degeriAtla)); //Bariyer mesh'inde s?ra say?s?.
        int k = (i + 1) * (j + 1);
        Vector3[] vertB = new Vector3[k];

        for (int n = 0; n < k; n += 2)
        {
            birAdimSahanlik(n, n * degeriAtla, -0.4f, vertB);
        }
        birAdimSahanlik(vertB.Length - 2, maSay, -0.4f, vertB);

        yolAksess("YolSahanlık", i, j, 6, vertB);
    }

    private void birAdimSahanlik(int b, int a, float h, Vector3[] vertB)
    {
        // Each point moves 7 times the pair's difference away from its partner, so points 1 apart
        // end up 15 apart.
        Vector3 Vec = vert[a] - vert[a + 1];
        vertB[b] = vert[a] + (Vec * 7f);
        vertB[b + 1] = vert[a + 1] - (Vec * 7f);
        vertB[b].y += h;
        vertB[b + 1].y += h;
    }

    /// <summary>
    /// Highest terrain under the four corners of an axis-aligned square; the junction angle is not
    /// applied here. Starting from 0 means the result is never below 0.3. mesSet uses the same
    /// value, so a road end joining a junction sits level with its plate.
    /// </summary>
    private float kavsakYuksekligi(Vector2 kPos)
    {
        Vector2[] kavsakArsasi = new Vector2[] {
            new  Vector2(kavsakSize,-kavsakSize),new  Vector2(kavsakSize,kavsakSize),
            new  Vector2(-kavsakSize,-kavsakSize),new  Vector2(-kavsakSize,kavsakSize)
        };

        float maxHeight = 0;
        for (int i = 0; i < kavsakArsasi.Length; i++)
        {
            maxHeight = Mathf.Max(maxHeight, yukseklik(kPos + kavsakArsasi[i]));
        }

        return maxHeight + yolYukseltisi;
    }

    public void kavsakEkle(string ad, Vector2 kPos, int type, float angle)
    {
        GameObject newObj = new GameObject("Kavsak" + ad);
        // Becomes the parent for the plate and barrier meshes made below.
        Yollar = newObj.transform;
        float kYukseklik = kavsakYuksekligi(kPos);
        // kPos is replaced by its offset x and z, so the plate and barrier vertices are placed
        // with the map offset applied.
        Vector3 topLocalPos = new Vector3(kPos.x, kYukseklik, kPos.y) + mapYonet.getOffset();
        kPos.x = topLocalPos.x;
        kPos.y = topLocalPos.z;
        Vector3[] vertB = new Vector3[4];

        if (type == 1) //X şeklinde kavşak
        {
            // Corner order (+,-), (+,+), (-,-), (-,+) fills the 2×2 grid yolAksess expects: the
            // first row at x = +15.5 and the second at x = -15.5.
            Vector2[] kavsakNoktaları = new Vector2[] {
            new Vector2(kavsakSize,-kavsakSize),
            new Vector2(kavsakSize,kavsakSize),
            new Vector2(-kavsakSize,-kavsakSize),
            new Vector2(-kavsakSize,kavsakSize)
            };

            for (int i = 0; i < kavsakNoktaları.Length; i++)
            {
                Vector2 noktaPos = rotateVector(kavsakNoktaları[i], angle);
                vertB[i] = new Vector3(kPos.x + noktaPos.x, kYukseklik, kPos.y + noktaPos.y);
            }

            yolAksess("Kavsak" + ad, 1, 1, 3, vertB);
            obj.gameObject.layer = 8;

            Transform trafikObjesi;
            trafikObjesi = Instantiate(TrafficLights[0], topLocalPos - 0.26f * Vector3.up, Quaternion.identity);

            // The traffic light yaws by 90 - angle degrees about y.
            trafikObjesi.eulerAngles = new Vector3(0, 90 - angle, 0);
            trafikObjesi.parent = Yollar;

            // Each corner gets a short diagonal barrier across it. For corner (15.5,-15.5) its
            // ends are (13.5,-15.5) and (15.5,-13.5), rotated together with the plate.
            Vector2 aPos = rotateVector(kavsakNoktaları[0] + new Vector2(-2f, 0), angle);
            Vector2 bPos = rotateVector(kavsakNoktaları[0] + new Vector2(0f, 2), angle);
            birParcaBariyer(kPos, aPos, bPos, kYukseklik);
            aPos = rotateVector(kavsakNoktaları[1] + new Vector2(-2f, 0), angle);
            bPos = rotateVector(kavsakNoktaları[1] + new Vector2(0f, -2), angle);
            birParcaBariyer(kPos, aPos, bPos, kYukseklik);
            aPos = rotateVector(kavsakNoktaları[2] + new Vector2(2f, 0), angle);
            bPos = rotateVector(kavsakNoktaları[2] + new Vector2(0f, 2), angle);
            birParcaBariyer(kPos, aPos, bPos, kYukseklik);
            aPos = rotateVector(kavsakNoktaları[3] + new Vector2(2f, 0), angle);
            bPos = rotateVector(kavsakNoktaları[3] + new Vector2(0f, -2), angle);
            birParcaBariyer(kPos, aPos, bPos, kYukseklik);
        }
        else if (type == 2) //T şeklinde kavşak
        {
            // The -x side is pulled in by 2, to -13.5, where the closed side's barrier runs.
            Vector2[] kavsakNoktaları = new Vector2[] {
            new Vector2(-kavsakSize+2f,-kavsakSize),
            new Vector2(kavsakSize,-kavsakSize),
            new Vector2(-kavsakSize+2f,kavsakSize),
            new Vector2(kavsakSize,kavsakSize)
            };

            for (int i = 0; i < kavsakNoktaları.Length; i++)
            {
                Vector2 noktaPos = rotateVector(kavsakNoktaları[i], angle);
                vertB[i] = new Vector3(kPos.x + noktaPos.x, kYukseklik, kPos.y + noktaPos.y);
            }

            yolAksess("Kavsak", 1, 1, 2, vertB);
            obj.gameObject.layer = 8;

            Transform trafikObjesi;
            trafikObjesi = Instantiate(TrafficLights[1], topLocalPos - 0.26f * Vector3.up, Quaternion.identity);

            trafikObjesi.eulerAngles = new Vector3(0, 90 - angle, 0);
            trafikObjesi.parent = Yollar;

            Vector2 sagAlt = rotateVector(kavsakNoktaları[2], angle);
            Vector2 solAlt = rotateVector(kavsakNoktaları[0], angle);
            // solUst lies a third of the way from sagAlt to solAlt and sagUst two thirds of the
            // way. Together they split the closed side into three barrier pieces. The two +x
            // corners get diagonal pieces as in the X case.
            Vector2 solUst = sagAlt * 2f / 3f + solAlt / 3f;
            Vector2 sagUst = sagAlt / 3f + solAlt * 2f / 3f;

            birParcaBariyer(kPos, sagAlt, solUst, kYukseklik);
            birParcaBariyer(kPos, solUst, sagUst, kYukseklik);
            birParcaBariyer(kPos, sagUst, solAlt, kYukseklik);
            sagAlt = rotateVector(kavsakNoktaları[1] + new Vector2(-2f, 0), angle);
            solAlt = rotateVector(kavsakNoktaları[1] + new Vector2(0f, 2), angle);
            birParcaBariyer(kPos, sagAlt, solAlt, kYukseklik);
            sagAlt = rotateVector(kavsakNoktaları[3] + new Vector2(-2f, 0), angle);
            solAlt = rotateVector(kavsakNoktaları[3] + new Vector2(0f, -2), angle);
            birParcaBariyer(kPos, sagAlt, solAlt, kYukseklik);
        }
    }

    private void birParcaBariyer(Vector2 merkezPos, Vector2 p1, Vector2 p2, float kavsakYuksekligi)
    {
        // A vertical quad 3.5 high. Its first row is the top and bottom at p1 and its second row
        // is at p2, both offset from merkezPos and standing at the plate height.
        Vector3[] vertB = new Vector3[] {
                new Vector3(merkezPos.x + p1.x, kavsakYuksekligi + 3.5f, merkezPos.y + p1.y),
                new Vector3(merkezPos.x + p1.x, kavsakYuksekligi, merkezPos.y + p1.y),
                new Vector3(merkezPos.x + p2.x, kavsakYuksekligi + 3.5f, merkezPos.y + p2.y),
                new Vector3(merkezPos.x + p2.x, kavsakYuksekligi, merkezPos.y + p2.y)
        };
        yolAksess("KavsakBariyer", 1, 1, 5, vertB);
    }

    public void objeEkle(Transform parentObj, int objID, float angle, Vector2 pos, string extraInfo)
    {
        // The object stands on the terrain height sampled under pos.
        Vector3 worldPos = new Vector3(pos.x, yukseklik(pos), pos.y);
        Transform tabelaObjesi;
        tabelaObjesi = Instantiate(SideObjects[objID], worldPos, Quaternion.identity);
        tabelaObjesi.eulerAngles = new Vector3(0, angle, 0);
        tabelaObjesi.parent = parentObj;

        objeExtralariUygula(objID, tabelaObjesi, extraInfo);
    }

    private void objeExtralariUygula(int objID, Transform sideObj, string extraInfo)
    {
        // Converted before any parsing, so dotted letters in sign text become Turkish characters.
        extraInfo = turkceKaraktereCevir(extraInfo);
        // IDs 71 to 90 are stations. They are lifted by yolYukseltisi and registered by number, so
        // extraInfo must then parse as an int.
        if (objID > 70 && objID < 91)
        {
            sideObj.position += Vector3.up * yolYukseltisi;
            //İstasyon numarası 1'den başladığı için index 1 azaltılarak gönderiliyor.
            GameObject.Find("AracOrganize").GetComponent<MenuYonet>().istasyonOlusturuldu(int.Parse(extraInfo) - 1);
        }
        if (objID == 91) //Duz tabela
        {
            // Groups are split by 'x' and lines within a group by ','; empty pieces are dropped.
            // For example, "A,BxCxD,E" puts "A\nB" on the left, "C" straight and "D\nE" on the
            // right. A single group fills only the straight panel.
            string[] txSplt = extraInfo.Split(new char[] { 'x' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (txSplt.Length == 1) //Sadece duz yonlendirme notasyonu varsa
            {
                string[] duzTx = txSplt[0].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                sideObj.Find("DuzYon").GetComponentInChildren<TextMesh>().text = string.Join("\n", duzTx);
            }
            else //Sola, duz lehse v sagda yon belirlemesi varsa
            {
                string[] solTx = txSplt[0].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                string[] duzTx = txSplt[1].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                string[] sagTx = txSplt[2].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                sideObj.Find("SolYon").GetComponentInChildren<TextMesh>().text = string.Join("\n", solTx);
                sideObj.Find("DuzYon").GetComponentInChildren<TextMesh>().text = string.Join("\n", duzTx);
                sideObj.Find("SagYon").GetComponentInChildren<TextMesh>().text = string.Join("\n", sagTx);
            }
        }
        else if (objID == 92) //Sol, sag ok.
        {
            string[] txSplt = extraInfo.Split(new char[] { 'x' }, System.StringSplitOptions.RemoveEmptyEntries);
            string[] solTx = txSplt[0].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            string[] sagTx = txSplt[1].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
 
            sideObj.Find("SolYon").GetComponentInChildren<TextMesh>().text = string.Join("\n", solTx);
            sideObj.Find("SagYon").GetComponentInChildren<TextMesh>().text = string.Join("\n", sagTx);
        }
        else if (objID == 93) //Duz, sarga ok.
        {
            string[] txSplt = extraInfo.Split(new char[] { 'x' }, System.StringSplitOptions.RemoveEmptyEntries);
            string[] duzTx = txSplt[0].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            string[] sagTx = txSplt[1].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            sideObj.Find("DuzYon").GetComponentInChildren<TextMesh>().text = string.Join("\n", duzTx);
            sideObj.Find("SagYon").GetComponentInChildren<TextMesh>().text = string.Join("\n", sagTx);
        }
        else if (objID == 94) //Sol, duz ok.
        {
            string[] txSplt = extraInfo.Split(new char[] { 'x' }, System.StringSplitOptions.RemoveEmptyEntries);
            string[] solTx = txSplt[0].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            string[] duzTx = txSplt[1].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            sideObj.Find("SolYon").GetComponentInChildren<TextMesh>().text = string.Join("\n", solTx);
            sideObj.Find("DuzYon").GetComponentInChildren<TextMesh>().text = string.Join("\n", duzTx);
        }
        else if (objID == 95) //Sehir girisi
        {
            string[] txSplt = extraInfo.Split(new char[] { 'x' }, System.StringSplitOptions.RemoveEmptyEntries);
            string[] sehirTx = txSplt[0].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            string[] mesafeTx = txSplt[1].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            sideObj.Find("Sehir").GetComponentInChildren<TextMesh>().text = string.Join("\n", sehirTx);
            sideObj.Find("Mesafe").GetComponentInChildren<TextMesh>().text = string.Join("\n", mesafeTx);
        }
        else if (objID == 96) //Sehir girisi (nufus ile birlikte)
        {
            string[] txSplt = extraInfo.Split(new char[] { 'x' }, System.StringSplitOptions.RemoveEmptyEntries);
            string[] nufusTx = txSplt[1].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            // The first group, commas included, becomes the upper-case city name. The second group
            // gives the population lines.
            sideObj.Find("Sehir").GetComponentInChildren<TextMesh>().text = txSplt[0].ToUpper();
            sideObj.Find("Nufus").GetComponentInChildren<TextMesh>().text = string.Join("\n", nufusTx);
        }
    }

    private Vector2 rotateVector(Vector2 v, float angle)
    {
        // Rotates counterclockwise in the x-y plane by angle degrees. For example, (1,0) at 90
        // gives (0,1) up to float rounding.
        return new Vector2(v.x * cos(angle) - v.y * sin(angle), v.x * sin(angle) + v.y * cos(angle));
    }

    private string turkceKaraktereCevir(string s)
    {
        // A letter followed by a dot becomes its Turkish letter, so "Eskis.ehir" gives
        // "Eskişehir". "i." maps to dotless ı and "I." to dotted İ.
        s = s.Replace("s.", "ş");
        s = s.Replace("S.", "Ş");
        s = s.Replace("c.", "ç");
        s = s.Replace("C.", "Ç");
        s = s.Replace("o.", "ö");
        s = s.Replace("O.", "Ö");
        s = s.Replace("u.", "ü");
        s = s.Replace("U.", "Ü");
        s = s.Replace("i.", "ı");
        s = s.Replace("I.", "İ");
        s = s.Replace("g.", "ğ");
        s = s.Replace("G.", "Ğ");
        return s;
    }

    private void yolAksess(string nm, int meshX, int meshY, int rn, Vector3[] vertB)
    {
        /*
         * Verilen noktalardan izgara seklinde bir mesh olusturur, collider ekler
         * ve objeyi guncel yol objesinin altina baglar
         */
        Mesh msh = meshObjesiOlustur(nm, rn);
        // vertB must be row-major, with meshX+1 vertices per row and meshY+1 rows. u runs from 0
        // to 1 across a row and v equals the row number.
        int p = 0;
        Vector2[] uv = new Vector2[vertB.Length];
        for (int i = 0; i < meshY + 1; i++)
        {
            for (int j = 0; j < meshX + 1; j++)
            {
                uv[p] = new Vector2((float)1 * j / meshX, i);
                p++;
            }
        }
        int vertNo = 0;
        int tris = 0;
        // Each quad at corner v gives two triangles, (v, v+W, v+1) and (v+1, v+W, v+W+1), with W =
        // meshX+1. The extra increment after each row skips the row's last vertex, which starts no
        // quad. A 1×1 grid gives 0,2,1 and 1,2,3.
        int[] triangles = new int[meshX * meshY * 6];
        for (int y = 0; y < meshY; y++)
        {
            for (int x = 0; x < meshX; x++)
            {
                triangles[tris] = vertNo;
                triangles[tris + 1] = vertNo + meshX + 1;
                triangles[tris + 2] = vertNo + 1;
                triangles[tris + 3] = vertNo + 1;
                triangles[tris + 4] = vertNo + meshX + 1;
                triangles[tris + 5] = vertNo + meshX + 2;
                tris += 6;
                vertNo++;
            }
            vertNo++;
        }
        msh.vertices = vertB;
        msh.triangles = triangles;
        msh.uv = uv;
        msh.RecalculateNormals();
        obj.gameObject.AddComponent(typeof(MeshCollider));
        // Ends up under the current road piece or junction.
        obj.parent = Yollar;
    }

    private void yoluOlustur(int adimNoktaSayisi)
    {
        /*
         * Yaratilan vertices'in uzerinde boyamasi yapildi, yolun paint set'i burda belirleniyor
         */
        int meshX = adimNoktaSayisi - 1; //Y yönünde birim kare sayısı
        int meshY = maSay / adimNoktaSayisi; //X yönünde birim kare sayısı

        Mesh msh = meshObjesiOlustur("YolPar", renNo);

        int adim = (meshX + 1) * (meshY + 1);
        Vector2[] uv = new Vector2[adim];
        Vector3[] vertB = new Vector3[adim];
        // Fixed u for each cross-section vertex, symmetric about the centre. v alternates 0 and 1
        // per section, so the texture spans one section and runs back over the next.
        float[] a = new float[] { 0f, 0.21875f, 0.89062494f, 1f, 0.89062494f, 0.21875f, 0f };
        // adim is a multiple of seven, so every cross-section is copied.
        for (int i = 0; i < adim - 1; i += adimNoktaSayisi)
        {
            for (int j = 0; j < adimNoktaSayisi; j++)
            {
                vertB[i + j] = vert[i + j];
                uv[i + j] = new Vector2(a[j], (i / adimNoktaSayisi) % 2);
            }
        }

        int p = 0;
        int t = 0;
        int[] tri = new int[meshX * meshY * 6];
        for (int y = 0; y < meshY; y++)
        {
            for (int x = 0; x < meshX; x++)
            {
                tri[t] = p;
                tri[t + 1] = p + meshX + 1;
                tri[t + 2] = p + 1;
                tri[t + 3] = p + 1;
                tri[t + 4] = p + meshX + 1;
                tri[t + 5] = p + meshX + 2;
                t += 6;
                p++;
            }
            p++;
        }
        msh.vertices = vertB;
        msh.triangles = tri;
        msh.uv = uv;
        msh.RecalculateNormals();
        obj.gameObject.AddComponent(typeof(MeshCollider));
        obj.parent = Yollar;
        // Layer 8 is shared with junction plates.
        obj.gameObject.layer = 8;//Road layer
    }

    private Mesh meshObjesiOlustur(string ad, int rn)
    {
        /*
         * Atanan modeli yratan metod
         */
        obj = Instantiate(yRenderi[rn], Vector3.zero, Quaternion.identity);
        obj.name = ad;
        Mesh msh = new Mesh();
        msh.name = "Procedural Grid";
        MeshFilter filter = obj.gameObject.AddComponent<MeshFilter>();
        filter.mesh = msh;
        return msh;
    }
}
