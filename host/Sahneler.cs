// The engine's part for the scenes: scene 0 (start screen) and scene 1 (driving) built from blank
// placeholders, with just the objects, children, components and Inspector fields the scripts
// look up or bind, in an order that lets each Start find what it needs. Prefabs (trucks, wheels,
// trailers, traffic cars, road renderers, traffic lights, side objects, UI elements, mirror,
// shadow) are placeholders holding what the code finds in them. Values not set here are the
// components' own defaults.
using System;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Oyun.Baslat sets Kur as the engine's scene builder, and Oyun.Carp uses Nesne to make its own
/// objects.
/// </summary>
public static class Sahneler
{
    public static void Kur(int sahne)
    {
        // MakingAssets is on while the menu prefabs are made and is put back in a finally, so it
        // is off again even if a builder throws. A new MenuPrefablari is made on every build, so
        // each scene's MenuYonet gets its own set.
        Engine.MakingAssets = true;
        MenuPrefablari p;
        try { p = new MenuPrefablari(); }
        finally { Engine.MakingAssets = false; }
        // Any scene number other than 0 builds the driving scene.
        if (sahne == 0) Sahne0(p); else Sahne1(p);
    }

    static void Sahne0(MenuPrefablari p)
    {
        Kanvas();
        // Both scenes hold qq and MenuYonet on one object named AracOrganize, which Oyun's durum,
        // cagir and carp commands look up by name.
        GameObject ao = Nesne("AracOrganize");
        ao.AddComponent<qq>();
        p.Bagla(ao.AddComponent<MenuYonet>());
        // The ad and analytics objects are made only when none is found by name, so a build never
        // adds a second one beside one already present.
        if (GameObject.Find("AdmobObject") == null) Nesne("AdmobObject").AddComponent<AdmobController>();
        if (GameObject.Find("AnalyticsObject") == null) Nesne("AnalyticsObject").AddComponent<AnalyticsController>();
    }

    static void Sahne1(MenuPrefablari p)
    {
        Transform[] araclar, tekerler, dorseler, yollar, isiklar, yanNesneler, arabalar;
        // All prefabs of the driving scene are made while MakingAssets is on, inside the same try
        // and finally pattern as in Kur. The scene objects below are made after it is off again.
        Engine.MakingAssets = true;
        try
        {
            araclar = new Transform[6];
            // Six trucks with indices 0 to 5; Kamyon uses the index for the name and for the kind
            // of speed gauge.
            for (int i = 0; i < araclar.Length; i++) araclar[i] = Kamyon(i);
            tekerler = new[] { Teker("TekerOn"), Teker("TekerArka") };
            dorseler = new Transform[7];
            for (int i = 0; i < dorseler.Length; i++) dorseler[i] = Dorse(i);
            yollar = new Transform[7];
            for (int i = 0; i < yollar.Length; i++) yollar[i] = Cizim("YolRenderi" + i);
            isiklar = new[] { Nesne("TrafikIsigiX").transform, Nesne("TrafikIsigiT").transform };
            // 97 slots indexed by side-object number. Only slots 21 to 30 (petrol station), 71 to
            // 90 (load station) and 91 to 96 (sign) are filled, each range sharing one prefab, and
            // the rest stay null.
            yanNesneler = new Transform[97];
            Transform benzinlik = Benzinlik(), istasyon = YukIstasyonu(), tabela = Tabela();
            for (int i = 21; i <= 30; i++) yanNesneler[i] = benzinlik;
            for (int i = 71; i <= 90; i++) yanNesneler[i] = istasyon;
            for (int i = 91; i <= 96; i++) yanNesneler[i] = tabela;
            arabalar = new Transform[3];
            for (int i = 0; i < arabalar.Length; i++) arabalar[i] = Araba(i);
        }
        finally { Engine.MakingAssets = false; }

        Kanvas();
        GameObject ao = Nesne("AracOrganize");
        ao.AddComponent<qq>();
        p.Bagla(ao.AddComponent<MenuYonet>());
        AraclariYap ay = ao.AddComponent<AraclariYap>();
        // AraclariYap gets the six trucks, the two wheels TekerOn and TekerArka, and the seven
        // trailers.
        ay.Araclar = araclar; ay.Tekerler = tekerler; ay.Dorseler = dorseler;

        // The camera exists here without components so that its transform can be given to the
        // terrain generator; its Camera and KameraKontrol are added after the managers.
        GameObject kamera = new GameObject("Main Camera");
        kamera.tag = "MainCamera";

        GameObject ym = Nesne("YonetimMerkezi");
        ym.AddComponent<Harita>();
        RoadGenerator rg = ym.AddComponent<RoadGenerator>();
        // RoadGenerator gets the seven road renderers, the two traffic lights and the side-object
        // table.
        rg.yRenderi = yollar; rg.TrafficLights = isiklar; rg.SideObjects = yanNesneler;
        DynamicTerrainGenerator dt = ym.AddComponent<DynamicTerrainGenerator>();
        // The terrain tiles move with the recentring, as the other "Cars"-tagged objects do.
        GameObject arazi = Nesne("Arazi");
        arazi.tag = "Cars";
        // Nine tiles, all children of Arazi. Each is a layer 12 object with a MeshCollider, and
        // its child Zemin holds a renderer and the MeshFilter stored in dt.mf.
        dt.mf = new MeshFilter[9];
        for (int i = 0; i < 9; i++)
        {
            GameObject parca = Nesne("AraziParcasi" + i, arazi.transform);
            parca.layer = 12;
            parca.AddComponent<MeshCollider>();
            GameObject cizim = Nesne("Zemin", parca.transform);
            dt.mf[i] = cizim.AddComponent<MeshFilter>();
            cizim.AddComponent<MeshRenderer>();
        }
        dt.camObj = kamera.transform;
        ym.AddComponent<GameTimeController>();
        mapManager mm = ym.AddComponent<mapManager>();
        // Traffic cars come from the three car prefabs, with spawning switched on.
        mm.carPrefabs = arabalar; mm.arabaUret = true;

        kamera.AddComponent<Camera>();
        kamera.AddComponent<KameraKontrol>();
        // An empty object with no components.
        Nesne("car");
        Nesne("Klavuz").AddComponent<KlvAnim>();
        GameObject ok = Nesne("JointOku");
        // KamerayaBak sits on JointOku, and the arrow's mesh is on its child Ok.
        ok.AddComponent<KamerayaBak>();
        Nesne("Ok", ok.transform).AddComponent<MeshRenderer>();

        // The showroom stands beside the default start on road 18 and, like the terrain, moves
        // with the recentring.
        GameObject galeri = Nesne("Showroom");
        galeri.tag = "Cars";
        galeri.transform.position = new Vector3(-16720f, 0f, 7200f);
        // Six bays along the showroom's z axis, 8 units apart, at local z 0, 8, 16, 24, 32 and 40.
        for (int i = 0; i < 6; i++) Nesne("Bolme" + i, galeri.transform).transform.localPosition = new Vector3(0f, 0f, 8f * i);

        for (int i = 0; i < 2; i++)
        {
            GameObject egzoz = Nesne("Egzoz" + i);
            egzoz.AddComponent<ParticleSystem>();
            // dNo is -i, so the two exhausts get 0 and -1.
            egzoz.AddComponent<EgzDumani>().dNo = -i;
        }
        // The debug movers, away from the game's own objects.
        Nesne("Obje").AddComponent<objectController>();
        Nesne("SerbestKamera").AddComponent<CameraController>();
    }

    // ---------------------------------------------------------------- builders

    public static GameObject Nesne(string ad, Transform ust = null)
    {
        var g = new GameObject(ad);
        // worldPositionStays false keeps the new object's local position, rotation and scale under
        // the parent, instead of adjusting them to keep its world pose.
        if (ust != null) g.transform.SetParent(ust, false);
        return g;
    }

    static GameObject Arayuz(string ad, Transform ust = null)
    {
        // The object is made with a RectTransform from the start, as the UI components placed on
        // it need.
        var g = new GameObject(ad, typeof(RectTransform));
        if (ust != null) g.transform.SetParent(ust, false);
        return g;
    }

    static void Kanvas()
    {
        // The canvas sits at the middle of the 1280 x 800 screen, so a UI element's position is
        // its point on the screen.
        Arayuz("Canvas").transform.position = new Vector3(Engine.ScreenWidth / 2f, Engine.ScreenHeight / 2f, 0f);
    }

    /// <summary>
    /// An object with a MeshRenderer, returned as its transform for the prefab tables and parent
    /// chains.
    /// </summary>
    static Transform Cizim(string ad, Transform ust = null)
    {
        GameObject g = Nesne(ad, ust);
        g.AddComponent<MeshRenderer>();
        return g.transform;
    }

    static GameObject Yazi(string ad, Transform ust)
    {
        GameObject g = Nesne(ad, ust);
        g.AddComponent<TextMesh>();
        return g;
    }

    /// <summary>
    /// A blank 1 x 1 texture, named so that pictures can be told apart.
    /// </summary>
    static Texture2D Resim(string ad) { return new Texture2D(1, 1) { name = ad }; }

    static Light Isik(string ad, Transform ust)
    {
        GameObject g = Nesne(ad, ust);
        return g.AddComponent<Light>();
    }

    static Transform Kamyon(int no)
    {
        GameObject k = Nesne("Kamyon" + no);
        KamyonNitelikleri kn = k.AddComponent<KamyonNitelikleri>();
        // The cab's body: traffic sees it ahead, and the wheel pivots sit inside it.
        BoxCollider govde = k.AddComponent<BoxCollider>();
        // The box runs from y -0.3 to 2.7 and from z -3 to 3 about the truck's origin.
        govde.center = new Vector3(0f, 1.2f, 0f);
        govde.size = new Vector3(2.5f, 3f, 6f);
        kn.colorChangingParts = new[] { Cizim("Govde", k.transform).gameObject };
        // Five body colours for the single body part Govde.
        kn.colorArray = new[] { Color.white, Color.red, Color.blue, Color.yellow, Color.green };
        Isik("Spot Light", Nesne("LightFar", k.transform).transform);
        Isik("Spot Light", Nesne("LightKabin", k.transform).transform);
        foreach (string ad in new[] { "LightGeriVites", "LightSinyalSag", "LightSinyalSol", "LightStop" }) Isik(ad, k.transform);
        for (int i = 1; i <= 3; i++)
        {
            Transform ayna = Nesne("Ayna" + i, k.transform).transform;
            // The mirrors differ in shape, so each gets its own render texture size.
            ayna.localScale = new Vector3(0.2f + 0.1f * i, 0.4f, 1f);
            Nesne("AynaKamerasi", ayna);
        }
        Nesne("Direksiyon", k.transform);
        // Each gauge has a centre with a needle child named Ibre. The rev needle is made but bound
        // to no field here.
        Transform hiz = Nesne("Ibre", Nesne("HizMerkez", k.transform).transform).transform;
        Nesne("Ibre", Nesne("DevirMerkez", k.transform).transform);
        Transform yakit = Nesne("Ibre", Nesne("YakitMerkez", k.transform).transform).transform;
        // Trucks 0, 2 and 4 carry the Volvo speed gauge, whose needle turns the negative way, about
        // 200 degrees for 100 km/h across its sweep from -27.6 to -229; the others read their
        // needle's angle out digitally.
        if (no % 2 == 0)
        {
            // Even trucks (0, 2, 4) get the needle gauge with GostergeHizYuz -200. Odd trucks (1,
            // 3, 5) instead get a HizAnalogToDigital on the speed needle, writing into a
            // DijitalHiz text.
            kn.GostergeHizYuz = -200f;
            Nesne("HizGostergesi", k.transform).AddComponent<VolvoHizGostergesi>().gostergePivot = hiz;
        }
        else hiz.gameObject.AddComponent<HizAnalogToDigital>().digitalGosterge = Yazi("DijitalHiz", k.transform);
        // Every truck gets the fuel gauge bound to its fuel needle.
        Nesne("YakitGostergesi", k.transform).AddComponent<VolvoYakitGostergesi>().gostergePivot = yakit;
        Nesne("CamSusu", k.transform).AddComponent<CamSusuSallan>();

        GameObject a = Nesne("Aksesuarlar", k.transform);
        CustomPartsController cp = a.AddComponent<CustomPartsController>();
        // Each group holds two options, apart from the two interior glass groups with one. A null
        // content leaves the options empty.
        Grup(a, "Ruzgarliklar", 2, null);
        Grup(a, "Korumaliklar", 2, null);
        Grup(a, "YaziCamUstu", 2, p => Yazi("Yazi", p));
        Grup(a, "YaziCamAlti", 2, p => Yazi("Yazi", p));
        Grup(a, "AydinlatmaTavan", 2, p => Isik("LightTavanFar", p));
        Grup(a, "AydinlatmaTampon", 2, p => Isik("LightFarTampon", p));
        Grup(a, "AynaKrom", 2, null);
        Grup(a, "Farlar", 2, p => Isik("Spot Light", p));
        Grup(a, "IcAydinlatma", 2, p => Isik("Spot Light", p));
        Grup(a, "IcAksesuarCam1", 1, p => Cizim("Cam", p));
        Grup(a, "IcAksesuarCam2", 1, p => Cizim("Cam", p));
        Grup(a, "IcAksesuarPerde", 2, null);
        cp.icAksesuarTextureleri = new Texture[] { Resim("Aksesuar0"), Resim("Aksesuar1"), Resim("Aksesuar2") };
        int[] fiyat = { 0, 1500, 2500 };
        // One array object serves ten price fields, so changing an element shows in all of them.
        // The second interior accessory shares the first's array in the same way.
        cp.paraRuzgarlik = fiyat; cp.paraKorumalik = fiyat; cp.paraYaziCamUstu = fiyat; cp.paraYaziCamAlti = fiyat;
        cp.paraAydinlatmaTavan = fiyat; cp.paraAydinlatmaTampon = fiyat; cp.paraAynaKrom = fiyat; cp.paraFar = fiyat;
        cp.paraIcAydinlatma = fiyat; cp.paraIcAksesuarPerde = fiyat;
        cp.paraIcAksesuar1 = new[] { 0, 500, 700, 900 };
        cp.paraIcAksesuar2 = cp.paraIcAksesuar1;
        // Horns and suspensions have no "none" choice, so their first options have a price too.
        cp.paraKorna = new[] { 400, 800, 1200, 1600, 2000 };
        cp.paraSuspansiyon = new[] { 1000, 3000, 4000, 5000 };
        return k.transform;
    }

    // A part group of the garage: children named "0", "1", ... each holding what the controller
    // moves.
    static void Grup(GameObject ust, string ad, int adet, Action<Transform> icerik)
    {
        // Option children are named "0" up to adet - 1 under the group, so adet 2 gives "0" and
        // "1".
        Transform g = Nesne(ad, ust.transform).transform;
        for (int i = 0; i < adet; i++)
        {
            Transform secenek = Nesne(i.ToString(), g).transform;
            icerik?.Invoke(secenek);
        }
    }

    static Transform Teker(string ad)
    {
        // A wheel prefab with one rendered rim child.
        GameObject t = Nesne(ad);
        Cizim("Jant", t.transform);
        return t.transform;
    }

    /// <summary>
    /// One row per trailer type, in the order Turkish, English, Portuguese, Russian and German,
    /// matching yukIsmi, yukIsmiIng, yukIsmiBR, yukIsmiRU and yukIsmiDE. The null row at index 1
    /// marks the billboard trailer.
    /// </summary>
    static readonly string[][] yukler =
    {
        new[] { "Konteyner", "Container", "Contêiner", "Контейнер", "Container" },
        null,
        new[] { "Tahıl", "Grain", "Grão", "Зерно", "Getreide" },
        new[] { "Akaryakıt", "Fuel", "Combustível", "Топливо", "Kraftstoff" },
        new[] { "Kereste", "Timber", "Madeira", "Лесоматериалы", "Holz" },
        new[] { "Çelik", "Steel", "Aço", "Сталь", "Stahl" },
        new[] { "Otomobil", "Cars", "Carros", "Автомобили", "Autos" },
    };

    static Transform Dorse(int tip)
    {
        GameObject d = Nesne("DorseModeli" + tip);
        DorseNitelikleri dn = d.AddComponent<DorseNitelikleri>();
        dn.lightStop = Isik("LightStop", d.transform).gameObject;
        dn.lightReverse = Isik("LightGeriVites", d.transform).gameObject;
        dn.lightSinyalSag = Isik("LightSinyalSag", d.transform).gameObject;
        dn.lightSinyalSol = Isik("LightSinyalSol", d.transform).gameObject;
        dn.lightFar = Isik("LightFar", d.transform).gameObject;
        Nesne("Ayak", d.transform).AddComponent<BoxCollider>();
        // Types 0 and 2 to 6 take their load names from the table and return here; only type 1
        // goes on.
        if (yukler[tip] != null)
        {
            dn.yukIsmi = yukler[tip][0]; dn.yukIsmiIng = yukler[tip][1]; dn.yukIsmiBR = yukler[tip][2];
            dn.yukIsmiRU = yukler[tip][3]; dn.yukIsmiDE = yukler[tip][4];
            return d.transform;
        }
        // The billboard trailer: its picture is also its load.
        ReklamSecici rs = d.AddComponent<ReklamSecici>();
        rs.reklamPanosu = Cizim("Pano", d.transform).gameObject;
        rs.reklamResimleri = new[] { Resim("Reklam0"), Resim("Reklam1"), Resim("Reklam2") };
        // All these arrays hold three entries, so index 0 gives Reklam0, the Turkish name Gıda,
        // the English Food and 18 in yukTonaji.
        rs.yukIsimleri = new[] { "Gıda", "İçecek", "Elektronik" };
        rs.yukIsimleriIng = new[] { "Food", "Beverages", "Electronics" };
        rs.yukIsimleriBR = new[] { "Comida", "Bebidas", "Eletrônicos" };
        rs.yukIsimleriRU = new[] { "Еда", "Напитки", "Электроника" };
        rs.yukIsimleriDE = new[] { "Lebensmittel", "Getränke", "Elektronik" };
        rs.yukTonaji = new[] { 18, 12, 8 };
        return d.transform;
    }

    static Transform Araba(int no)
    {
        GameObject a = Nesne("Araba" + no);
        // A car's body, which its obstacle rays and the spawn check see.
        BoxCollider govde = a.AddComponent<BoxCollider>();
        // The body box spans y 0 to 1.5 and 4.5 units along z.
        govde.center = new Vector3(0f, 0.75f, 0f);
        govde.size = new Vector3(2f, 1.5f, 4.5f);
        carIntelligence ci = a.AddComponent<carIntelligence>();
        // Four rendered children named WFL, WFR, WRL and WRR.
        foreach (string ad in new[] { "WFL", "WFR", "WRL", "WRR" }) Cizim(ad, a.transform);
        ci.colorChangingParts = new[] { Cizim("Body", a.transform).gameObject };
        ci.colorArray = new[] { Color.white, Color.red, Color.blue, Color.gray };
        ci.stopLight = Isik("Stop", a.transform).gameObject;
        ci.farHalo = Isik("FarHalo", a.transform).gameObject;
        ci.farYuzey = Cizim("FarYuzey", a.transform).gameObject;
        return a.transform;
    }

    static Transform Benzinlik()
    {
        GameObject b = Nesne("Benzinlik");
        BoxCollider alan = b.AddComponent<BoxCollider>();
        // A 40 x 10 x 40 trigger volume around the station; the pump inside has a non-trigger
        // collider.
        alan.isTrigger = true;
        alan.size = new Vector3(40f, 10f, 40f);
        PompaSensorScript ps = b.AddComponent<PompaSensorScript>();
        // Eight TextMesh labels in pairs, two for each of diesel, euro diesel, petrol and LPG.
        ps.dizel = Yazi("Dizel", b.transform); ps.dizel2 = Yazi("Dizel2", b.transform);
        ps.euroDizel = Yazi("EuroDizel", b.transform); ps.euroDizel2 = Yazi("EuroDizel2", b.transform);
        ps.benzin = Yazi("Benzin", b.transform); ps.benzin2 = Yazi("Benzin2", b.transform);
        ps.lpg = Yazi("Lpg", b.transform); ps.lpg2 = Yazi("Lpg2", b.transform);
        GameObject pompa = Nesne("Pompa", b.transform);
        pompa.AddComponent<BoxCollider>();
        pompa.AddComponent<PetroleGirildi>();
        return b.transform;
    }

    static Transform YukIstasyonu()
    {
        GameObject s = Nesne("YukIstasyonu");
        Transform slots = Nesne("Slots", s.transform).transform;
        // Up to nine trailers (yukleriRandomUret) and the delivery slot.
        for (int i = 0; i < 10; i++) Nesne("Slot" + i, slots).transform.localPosition = new Vector3(-27f + 6f * i, 0f, 0f);
        GameObject kapi = Nesne("Kapi", s.transform);
        // The gate stands 30 units behind the station's origin, with a 12 x 6 x 6 trigger and the
        // two door leaves KapiKontrol gets.
        kapi.transform.localPosition = new Vector3(0f, 0f, -30f);
        BoxCollider alan = kapi.AddComponent<BoxCollider>();
        alan.isTrigger = true;
        alan.size = new Vector3(12f, 6f, 6f);
        KapiKontrol kk = kapi.AddComponent<KapiKontrol>();
        kk.kapi1 = Nesne("Kapi1", kapi.transform).transform;
        kk.kapi2 = Nesne("Kapi2", kapi.transform).transform;
        return s.transform;
    }

    static Transform Tabela()
    {
        GameObject t = Nesne("Tabela");
        // Six TextMesh lines for the sign.
        foreach (string ad in new[] { "SolYon", "DuzYon", "SagYon", "Sehir", "Mesafe", "Nufus" }) Yazi(ad, t.transform);
        return t.transform;
    }

    // The Inspector fields of MenuYonet: UI element prefabs, mirror, shadow and blank pictures.
    class MenuPrefablari
    {
        readonly Transform pannel, immage, ressim, textt, butClc, inputFi, slider, mirror, golge;
        /// <summary>
        /// Twelve res pictures, 120 icons and two sprites, each made from a named blank texture.
        /// </summary>
        readonly Texture2D[] res = new Texture2D[12], ico = new Texture2D[120];
        readonly Sprite[] spr = new Sprite[2];

        public MenuPrefablari()
        {
            // The panel, button, input field and slider prefabs carry a RawImage as their graphic.
            // The button and the input field also get a Text child.
            pannel = Arayuz("Panel").AddComponent<RawImage>().transform;
            immage = Arayuz("Image").AddComponent<Image>().transform;
            ressim = Arayuz("RawImage").AddComponent<RawImage>().transform;
            textt = Arayuz("Text").AddComponent<Text>().transform;
            butClc = Arayuz("Button").AddComponent<RawImage>().transform;
            Arayuz("Text", butClc).AddComponent<Text>();
            inputFi = Arayuz("InputField").AddComponent<RawImage>().transform;
            inputFi.gameObject.AddComponent<InputField>();
            Arayuz("Text", inputFi).AddComponent<Text>();
            slider = Arayuz("Slider").AddComponent<RawImage>().transform;
            slider.gameObject.AddComponent<Slider>();
            mirror = Cizim("Ayna");
            Nesne("AynaKamerasi", mirror).AddComponent<Camera>();
            golge = Cizim("Golge");
            for (int i = 0; i < res.Length; i++) res[i] = Resim("res" + i);
            for (int i = 0; i < ico.Length; i++) ico[i] = Resim("ico" + i);
            // Each sprite covers the whole 1 x 1 texture, with its pivot at the corner.
            for (int i = 0; i < spr.Length; i++) spr[i] = Sprite.Create(Resim("spr" + i), new Rect(0, 0, 1, 1), Vector2.zero);
        }

        public void Bagla(MenuYonet m)
        {
            // The same prefab objects and arrays this instance made are handed to MenuYonet.
            m.pannel = pannel; m.immage = immage; m.ressim = ressim; m.textt = textt; m.butClc = butClc;
            m.inputFi = inputFi; m.slider = slider; m.mirror = mirror; m.golge = golge;
            m.res = res; m.ico = ico; m.spr = spr;
        }
    }
}
