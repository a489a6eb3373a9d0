// The start's command side: typed commands in place of the touch screen. Each command acts as
// the player would (a click or a press on a UI element, a touch or a drag on the screen, a held
// key) and runs the frames that follow; its output is returned as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using GoogleMobileAds.Api;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Turns each typed line into player input and reports back as text. Most commands that act on the
/// game end by running frames through Kare, so their reply is empty unless the engine logged errors
/// during those frames.
/// </summary>
public static class Oyun
{
    /// <summary>
    /// The help text is returned by yardim. cik is listed here but Komut has no case for it,
    /// because Program's read loop stops on that line before Komut sees it.
    /// </summary>
    public const string Yardim =
        "tikla <ad|no>          UI nesnesine (adıyla ya da komut numarasıyla) tıkla\n" +
        "bas <pNo> / birak <pNo> basılı tutulan düğmeye bas / bırak\n" +
        "dokun <x> <y>          ekranda bir noktaya dokun\n" +
        "surukle <x1> <y1> <x2> <y2> [kare]  parmakla sürükle\n" +
        "kistir <d1> <d2> [kare] iki parmakla yakınlaştır / uzaklaştır\n" +
        "tus <tus[,tus]> [kare] tuşu kare sayısı kadar basılı tut\n" +
        "yaz <metin>            ekrandaki yazı alanına metni yaz\n" +
        "egim <x>               telefonu sağa (+) sola (-) eğ (gyro)\n" +
        "bekle [kare]           kareleri çalıştır (bir kare 0.02 s)\n" +
        "ekran                  ekrandaki yazılar\n" +
        "durum                  para, yakıt, hız, vites, yük, ekran numarası\n" +
        "cagir <metot>          MenuYonet'in açık bir metodunu çağır (GaleriyiGezMsj1, KirmiziIsikIhlali)\n" +
        "carp <cekici|dorse> <hız m/s> <araba|duvar>  çarpışma bildir\n" +
        "reklam <erken|tikla> <acik|kapali>  reklam izleyicisinin davranışı\n" +
        "cik                    çıkış";

    // Starts the game at scene 0, from the save file PLAYERPREFS_FILE names.
    public static void Baslat()
    {
        // Everything the scene's scripts read at startup is reset or reloaded here, before the
        // scene builder is set and scene 0 is built.
        Engine.Reset();
        PlayerPrefs.Reload();
        // A fresh start of the program: the SDKs' singletons and the viewer switches start anew.
        RewardBasedVideoAd.Reset();
        InterstitialAd.ViewerClicks = false;
        Firebase.Analytics.FirebaseAnalytics.Reset();
        // The builder is set before BuildScene so that the engine builds scene 0 through
        // Sahneler.Kur.
        Engine.SceneBuilder = Sahneler.Kur;
        Engine.BuildScene(0);
        // One frame runs before the first command, so the first reply comes from a scene that has
        // already stepped once.
        Engine.Step(1);
    }

    public static string Komut(string satir)
    {
        // Spaces and tabs both separate words and empty entries are dropped, so "dokun  10\t20"
        // gives three words. A blank or whitespace-only line gives none and returns an empty
        // string, which Program does not print.
        string[] a = satir.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return string.Empty;
        switch (a[0])
        {
            // The rest of the line is joined back with single spaces, so a name with a space, such
            // as "Main Camera", can be given.
            case "tikla": return Tikla(string.Join(" ", a.Skip(1)));
            // A missing or non-numeric pNo falls back to 0 through Sayi.
            case "bas": return Bas(Sayi(a, 1, 0), true);
            case "birak": return Bas(Sayi(a, 1, 0), false);
            case "dokun": return Dokun(new Vector2(Ondalik(a, 1), Ondalik(a, 2)));
            case "surukle":
                // The frame count is optional and defaults to 10; any coordinate left out defaults
                // to 0.
                return Surukle(new Vector2(Ondalik(a, 1), Ondalik(a, 2)), new Vector2(Ondalik(a, 3), Ondalik(a, 4)), Sayi(a, 5, 10));
            case "kistir": return Kistir(Ondalik(a, 1), Ondalik(a, 2), Sayi(a, 3, 10));
            case "tus": return Tus(a.Length > 1 ? a[1] : string.Empty, Sayi(a, 2, 1));
            case "yaz": return Yaz(string.Join(" ", a.Skip(1)));
            // Only the x part of gravity follows the argument and y stays -1: "egim 0.5" gives
            // (0.5, -1, 0), which holds until the next egim. One frame then runs.
            case "egim": InputState.Gravity = new Vector3(Ondalik(a, 1), -1f, 0f); return Kare(1);
            case "bekle": return Kare(Sayi(a, 1, 1));
            case "ekran": return Ekran();
            case "durum": return Durum();
            case "cagir": return Cagir(a.Length > 1 ? a[1] : string.Empty);
            // Arguments left out default to the cab, a speed of 0 and a car.
            case "carp": return Carp(a.Length > 1 ? a[1] : "cekici", Ondalik(a, 2), a.Length > 3 ? a[3] : "araba");
            case "reklam":
                // Any third word other than "acik" switches off. A first word other than "erken",
                // or none at all, goes to the interstitial click switch, so "reklam tikla acik"
                // makes InterstitialAd.ViewerClicks true.
                bool acik = a.Length > 2 && a[2] == "acik";
                if (a.Length > 1 && a[1] == "erken") RewardBasedVideoAd.ViewerClosesEarly = acik; else InterstitialAd.ViewerClicks = acik;
                return "reklam " + (a.Length > 1 ? a[1] : string.Empty) + " " + (acik ? "acik" : "kapali");
            case "yardim": return Yardim;
            default: return "Bilinmeyen komut: " + a[0] + " (yardim)";
        }
    }

    /// <summary>
    /// Falls back to the default when the word is missing or is not an integer, so "bekle x" runs
    /// one frame.
    /// </summary>
    static int Sayi(string[] a, int i, int varsayilan) { return a.Length > i && int.TryParse(a[i], out int n) ? n : varsayilan; }
    /// <summary>
    /// Invariant culture makes "1.5" parse with a dot on any machine. A missing word gives 0, while
    /// a word that is not a number makes float.Parse throw a FormatException.
    /// </summary>
    static float Ondalik(string[] a, int i) { return a.Length > i ? float.Parse(a[i], CultureInfo.InvariantCulture) : 0f; }

    static string Kare(int n)
    {
        // Errors are counted before and after the frames so that only new ones are reported: 3
        // before and 5 after gives "2 hata ...".
        int hata = Engine.Errors.Count;
        Engine.Step(n);
        return Engine.Errors.Count > hata ? (Engine.Errors.Count - hata) + " hata (standart hata çıkışına bakın)" : string.Empty;
    }

    // Every active scene object, parents before children, later siblings after earlier ones.
    static IEnumerable<GameObject> Etkinler() { return Engine.AllObjects().Where(g => g.activeInHierarchy); }

    static GameObject Bul(string hedef)
    {
        // A target that parses as an integer is matched only against the gNo of ClickEkle or
        // ButClick, never by name, so an object named "3" cannot be reached by name. The first
        // match in Etkinler order wins, and null means nothing active matched.
        bool sayi = int.TryParse(hedef, out int no);
        foreach (GameObject g in Etkinler())
        {
            if (!sayi && g.name == hedef) return g;
            if (sayi && (g.GetComponent<ClickEkle>()?.gNo == no || g.GetComponent<ButClick>()?.gNo == no)) return g;
        }
        return null;
    }

    /// <summary>
    /// World x and y, which for a UI element under the canvas is its screen point.
    /// </summary>
    static Vector2 Konum(GameObject g) { return new Vector2(g.transform.position.x, g.transform.position.y); }

    /// <summary>
    /// Walks from g up through its parents and returns the first T found, so a press on a child
    /// graphic reaches a handler on an ancestor. T may be an interface, as the class constraint
    /// allows.
    /// </summary>
    static T Isleyen<T>(GameObject g) where T : class
    {
        for (Transform t = g.transform; t != null; t = t.parent)
            if (t.gameObject.GetComponent<T>() != null) return t.gameObject.GetComponent<T>();
        return null;
    }

    /// <summary>
    /// Unlike a touch, a click goes only to the found object itself, with no parent search or hit
    /// test. It sends pointer down, then pointer up, then the Button's onClick, skipping each when
    /// the component is absent, and then runs one frame.
    /// </summary>
    static string Tikla(string hedef)
    {
        GameObject g = Bul(hedef);
        if (g == null) return "Ekranda yok: " + hedef;
        var veri = new PointerEventData { position = Konum(g) };
        g.GetComponent<IPointerDownHandler>()?.OnPointerDown(veri);
        g.GetComponent<IPointerUpHandler>()?.OnPointerUp(veri);
        g.GetComponent<Button>()?.onClick.Invoke();
        return Kare(1);
    }

    /// <summary>
    /// bas and birak are separate commands so that frames can be run with bekle while the button is
    /// down. The button is found by the pNo of its PressEkle.
    /// </summary>
    static string Bas(int pNo, bool bas)
    {
        GameObject g = Etkinler().FirstOrDefault(x => x.GetComponent<PressEkle>()?.pNo == pNo);
        if (g == null) return "Ekranda yok: pNo " + pNo;
        var veri = new PointerEventData { position = Konum(g) };
        if (bas) g.GetComponent<IPointerDownHandler>().OnPointerDown(veri);
        else g.GetComponent<IPointerUpHandler>().OnPointerUp(veri);
        return Kare(1);
    }

    // The topmost active UI element under a screen point that takes pointer presses.
    static GameObject Altindaki(Vector2 p)
    {
        GameObject bulunan = null;
        // Etkinler lists parents before children and later siblings after earlier ones, so keeping
        // the last hit rather than the first gives the element drawn on top.
        foreach (GameObject g in Etkinler())
        {
            Graphic gr = g.GetComponent<Graphic>();
            RectTransform rt = g.transform as RectTransform;
            // Graphics that are disabled or have raycastTarget off are passed over.
            if (gr == null || rt == null || !gr.raycastTarget || !gr.enabled) continue;
            Vector3 s = rt.lossyScale;
            // Half extents come from sizeDelta times the lossy scale, with the position taken as
            // the centre. A 200 x 80 element at scale 1 is hit within 100 pixels sideways and 40
            // up or down of its position.
            Vector2 yari = new Vector2(Mathf.Abs(rt.sizeDelta.x * s.x), Mathf.Abs(rt.sizeDelta.y * s.y)) / 2f;
            Vector2 m = Konum(g);
            if (Mathf.Abs(p.x - m.x) <= yari.x && Mathf.Abs(p.y - m.y) <= yari.y) bulunan = g;
        }
        return bulunan;
    }

    /// <summary>
    /// Replaces the whole touch list. Called with no fingers, it lifts all of them, so later frames
    /// see no touch.
    /// </summary>
    static void Parmaklar(params Touch[] t)
    {
        InputState.Touches.Clear();
        InputState.Touches.AddRange(t);
    }

    static Touch Parmak(int id, Vector2 p, TouchPhase f) { return new Touch { fingerId = id, position = p, phase = f }; }

    /// <summary>
    /// A tap takes two frames, one with the finger Began and one with it Ended. The pointer
    /// handlers are looked up from the topmost element under the point through its parents, and the
    /// finger list is emptied afterwards.
    /// </summary>
    static string Dokun(Vector2 p)
    {
        GameObject g = Altindaki(p);
        var veri = new PointerEventData { position = p };
        Parmaklar(Parmak(0, p, TouchPhase.Began));
        if (g != null) Isleyen<IPointerDownHandler>(g)?.OnPointerDown(veri);
        string c = Kare(1);
        Parmaklar(Parmak(0, p, TouchPhase.Ended));
        if (g != null) Isleyen<IPointerUpHandler>(g)?.OnPointerUp(veri);
        c += Kare(1);
        Parmaklar();
        return c + (g != null ? "dokunulan: " + g.name : string.Empty);
    }

    /// <summary>
    /// Runs kare + 2 frames: one Began, kare Moved and one Ended. The target is fixed by the start
    /// point and keeps receiving OnDrag even after the finger leaves it.
    /// </summary>
    static string Surukle(Vector2 p1, Vector2 p2, int kare)
    {
        GameObject g = Altindaki(p1);
        var veri = new PointerEventData { position = p1 };
        Parmaklar(Parmak(0, p1, TouchPhase.Began));
        if (g != null) Isleyen<IPointerDownHandler>(g)?.OnPointerDown(veri);
        string c = Kare(1);
        veri.dragging = true;
        for (int i = 1; i <= kare; i++)
        {
            // The steps end on p2: from (0,0) to (100,0) with kare 4, the finger moves to x 25,
            // 50, 75 and 100. With kare 0 the loop is skipped, so no division by zero happens.
            Vector2 p = Vector2.Lerp(p1, p2, (float)i / kare);
            veri.position = p;
            Parmaklar(Parmak(0, p, TouchPhase.Moved));
            if (g != null) Isleyen<IDragHandler>(g)?.OnDrag(veri);
            c += Kare(1);
        }
        veri.dragging = false;
        Parmaklar(Parmak(0, p2, TouchPhase.Ended));
        if (g != null) Isleyen<IPointerUpHandler>(g)?.OnPointerUp(veri);
        c += Kare(1);
        Parmaklar();
        return c;
    }

    // Two fingers about the lower middle of the screen, moving from d1 apart to d2 apart.
    static string Kistir(float d1, float d2, int kare)
    {
        // Fingers 0 and 1 sit at m minus and plus half the distance. With d1 100, d2 300 and kare
        // 2, they are 100 apart on Began, 200 and then 300 while moving, and 300 on Ended, over
        // kare + 2 frames.
        Vector2 m = new Vector2(Engine.ScreenWidth / 2f, Engine.ScreenHeight * 0.6f);
        Parmaklar(Parmak(0, m - Vector2.right * d1 / 2f, TouchPhase.Began), Parmak(1, m + Vector2.right * d1 / 2f, TouchPhase.Began));
        string c = Kare(1);
        for (int i = 1; i <= kare; i++)
        {
            float d = Mathf.Lerp(d1, d2, (float)i / kare);
            Parmaklar(Parmak(0, m - Vector2.right * d / 2f, TouchPhase.Moved), Parmak(1, m + Vector2.right * d / 2f, TouchPhase.Moved));
            c += Kare(1);
        }
        Parmaklar(Parmak(0, m - Vector2.right * d2 / 2f, TouchPhase.Ended), Parmak(1, m + Vector2.right * d2 / 2f, TouchPhase.Ended));
        c += Kare(1);
        Parmaklar();
        return c;
    }

    static string Tus(string tuslar, int kare)
    {
        // Keys separated by commas are held together for at least one frame, even when kare is 0
        // or negative. After release one more frame runs so the release is seen, so "tus a,d 5"
        // runs six frames.
        string[] t = tuslar.Split(',');
        foreach (string k in t) InputState.Keys.Add(k);
        string c = Kare(Math.Max(1, kare));
        foreach (string k in t) InputState.Keys.Remove(k);
        return c + Kare(1);
    }

    // Types into the input field on the screen, as the field takes keyboard input.
    static string Yaz(string metin)
    {
        // The first input field in Etkinler order gets the text. Its text property is set
        // directly, with no key events, and then one frame runs.
        InputField alan = Etkinler().Select(g => g.GetComponent<InputField>()).FirstOrDefault(f => f != null);
        if (alan == null) return "Ekranda yok: yazı alanı";
        alan.text = metin;
        return Kare(1);
    }

    static string Ekran()
    {
        var sb = new StringBuilder();
        foreach (GameObject g in Etkinler())
        {
            Text t = g.GetComponent<Text>();
            // Texts that are blank, or whose y is above 1000 or below -200 (beyond the 800-high
            // screen), are left out. Each line shows the parent's name, the object's name and the
            // text, with line breaks written as " | ".
            if (t == null || string.IsNullOrWhiteSpace(t.text) || g.transform.position.y > 1000f || g.transform.position.y < -200f) continue;
            sb.AppendLine(g.transform.parent.name + "/" + g.name + ": " + t.text.Replace("\n", " | "));
        }
        return sb.ToString().TrimEnd();
    }

    public static object Alan(object o, string ad)
    {
        // Reads an instance field by name whether it is public or not. A missing field gives null,
        // which string.Format shows as empty.
        return o.GetType().GetField(ad, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(o);
    }

    static string Durum()
    {
        // AracOrganize holds both qq and MenuYonet in either scene; without it there is nothing to
        // report.
        GameObject ao = GameObject.Find("AracOrganize");
        if (ao == null) return "Oyun yüklenmedi";
        qq q = ao.GetComponent<qq>();
        MenuYonet m = ao.GetComponent<MenuYonet>();
        // A negative vitesYonu shows as R; otherwise the gear number vts is shown.
        string vites = q.vitesYonu < 0 ? "R" : q.vts.ToString();
        // Invariant culture and the 0.0 formats give one decimal with a dot, so a speed of 12.34
        // shows as 12.3.
        return string.Format(CultureInfo.InvariantCulture,
            "sahne {0} ekran {1} para {2} yakit {3:0.0} hiz {4:0.0} vites {5} yuk {6} motor {7} elfreni {8}",
            Engine.ActiveScene, q.ekrNo, Alan(m, "kazanc"), q.yakit, q.hiz, vites, Alan(m, "yukNo"), q.start, q.elFreni);
    }

    static string Cagir(string metot)
    {
        MenuYonet m = GameObject.Find("AracOrganize")?.GetComponent<MenuYonet>();
        // Only public instance methods are looked up, and any that take parameters are refused,
        // since the call passes no arguments.
        MethodInfo mi = typeof(MenuYonet).GetMethod(metot, BindingFlags.Instance | BindingFlags.Public);
        if (m == null || mi == null || mi.GetParameters().Length > 0) return "Çağrılamaz: " + metot;
        // The call goes by name through Engine.Call on the scene's MenuYonet, and then one frame
        // runs.
        Engine.Call(m, metot);
        return Kare(1);
    }

    // A collision of the truck (or its coupled trailer) with a car or a wall, sent to both sides
    // as the engine would.
    static string Carp(string kim, float hiz, string neye)
    {
        MenuYonet m = GameObject.Find("AracOrganize")?.GetComponent<MenuYonet>();
        qq q = m?.GetComponent<qq>();
        // The cab is found by name from qq's arac, so arac 2 gives "Cekici2". "dorse" picks
        // DorseYuk, and any other first word means the cab.
        GameObject biz = kim == "dorse" ? GameObject.Find("DorseYuk") : GameObject.Find("Cekici" + q?.arac);
        if (biz == null) return "Yok: " + kim;
        // An existing traffic car, the first Cars-tagged object with carIntelligence, is
        // preferred. Any target word other than "araba" means a wall.
        GameObject o = neye == "araba" ? GameObject.FindGameObjectsWithTag("Cars").FirstOrDefault(g => g.GetComponent<carIntelligence>() != null) : null;
        if (o == null)
        {
            // When none exists, a new object is made 5 units ahead with a BoxCollider, plus the
            // Cars tag for a car. Each wall collision makes a new Duvar.
            o = Sahneler.Nesne(neye == "araba" ? "CarpilanAraba" : "Duvar");
            if (neye == "araba") o.tag = "Cars";
            o.transform.position = biz.transform.position + biz.transform.forward * 5f;
            o.AddComponent<BoxCollider>();
        }
        // Both sides share one contact point 3 units ahead and get opposite relative velocities.
        // With hiz 10 and forward (0,0,1), the truck side gets (0,0,10) and the other side
        // (0,0,-10).
        Vector3 nokta = biz.transform.position + biz.transform.forward * 3f;
        Engine.SendMessage(biz, "OnCollisionEnter", new Collision(o.GetComponent<Collider>(), biz.transform.forward * hiz, nokta));
        Engine.SendMessage(o, "OnCollisionEnter", new Collision(biz.GetComponentInChildren<Collider>(), -biz.transform.forward * hiz, nokta));
        return Kare(1);
    }
}
