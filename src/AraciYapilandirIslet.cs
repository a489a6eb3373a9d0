/*
 * Builds and drives a truck tractor on a Rigidbody. Start reads a KamyonNitelikleri child, then
 * sets up the body, the wheel pivots, the WheelColliders, the wheel meshes, the friction curves
 * and the gauges; when aktif is set it also loads the audio sources and adds a trailer joint. Each
 * FixedUpdate while aktif it smooths the forward speed into mutHz, checks for rollover, raycasts
 * every wheel to place its mesh and push drive force at the wheel, and then runs driver input, the
 * engine and gear model, braking, steering and the gauges. Most cross-method state lives in the qq
 * component on "AracOrganize": the engine state qq.start, throttle qq.gaz, gear qq.vts, fuel
 * qq.yakit and crash count qq.carpmaSay. The scratch field d1 is overwritten by almost every
 * method, so its value never survives from one call to the next. The trailer is attached and
 * released through one ConfigurableJoint, and every sound is a mono segment cut from a clip under
 * Resources.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class AraciYapilandirIslet : MonoBehaviour {
    [Space(16)]
    public int yayKuvveti = 360000;
    [Range(0.0f, 1.0f)] public float dampOrn = 0.2f;
    [Header("Değişiklikleri uygula")]
    [Space(6)]
    public bool Guncelle = true;
    /// <summary>
    /// Picks the centre-of-mass height in AraclaraOzel. It is compared with qq.arac to decide
    /// whether this truck takes player input and writes qq.hiz.
    /// </summary>
    [HideInInspector] public int cekiciNo;
    /// <summary>
    /// Prefab for wheels 0 and 1. tekerArka is used for every wheel from index 2 on.
    /// </summary>
    [HideInInspector] public Transform tekerOn;
    [HideInInspector] public Transform tekerArka;
    int TekerSayisi;
    int TekerPlani;
    /// <summary>
    /// Fixed at 4. Only the first four pivots get a WheelCollider; any further wheels are visual
    /// and raycast only.
    /// </summary>
    int wcolSayisi;
    /// <summary>
    /// Lets a heavy crash raise qq.carpmaSay at most once per 5-second window.
    /// </summary>
    bool carpmaIzni;
    /// <summary>
    /// These arrays are indexed by wheel: even indices sit at -genislik (left) and odd ones at
    /// +genislik (right), with pairs 0/1 front, 2/3 rear and 4/5 on the third axle.
    /// </summary>
    Transform[] MesTrs;
    Transform[] Mesh;
    Transform[] WelPiv;
    WheelCollider[] WelCol;
    Transform direks;
    Transform yakitG;
    Transform hizG;
    Transform devirG;
    Transform stopObj;

    [Header("Teker ve Suspansiyon")]
    [Range(0.0f, 1.0f)]
    float radius;
    /// <summary>
    /// Suspension travel. It stays 0 until the first GuncelA run sets it to 0.16, so until then
    /// each wheel raycast reaches only radius.
    /// </summary>
    float yayBoy;
    /// <summary>
    /// posY and hizY are the position and velocity of a hand-made spring that moves the front wheel
    /// pivots up and down in yaylanmaYap.
    /// </summary>
    float posY;
    float hizY;
    float damp;
    /// <summary>
    /// When true the spring pulls posY back toward zero. yayGerilsin clears it to hold the body
    /// tilted.
    /// </summary>
    bool yaylan;
    /// <summary>
    /// Scale of the tilt target in yayGerilsin, set by suspan from the suspension level.
    /// </summary>
    float susBoyu;
    [Header("Sürtünmeler")]
    public SurtunmeCurve DuzyonKavrama;
    public SurtunmeCurve YanalKavrama;
    [Range(0, 1)]
    public float comY;

    int sayac;
    float motorKuvveti;
    float frenKuv;
    /// <summary>
    /// Request to brake or stop. It drives frenlemeYap, the brake light, the engine sound branch
    /// and the rear wheelspin check.
    /// </summary>
    bool duur;
    /// <summary>
    /// 0 while the brake light is off. Otherwise it counts the steps since the light came on, and
    /// the release sound plays only when that count is above 30.
    /// </summary>
    int fisSay;
    float steerL;
    float steerR;
    /// <summary>
    /// Front track divided by wheelbase, used in the steering formula so the outer wheel turns less
    /// than the inner one.
    /// </summary>
    float oran;

    Rigidbody rbd;
    /// <summary>
    /// 0 means no trailer. Any value above 0 means a trailer is attached; a start value of 16 also
    /// counts down in FixedUpdate while the truck copies the trailer's rotation.
    /// </summary>
    int dorseDr;
    AudioSource motorSesi;
    AudioSource marsSesi;
    AudioSource frenSesi;
    AudioSource elFreniCekSesi;
    AudioSource elFreniBirakSesi;
    AudioSource korSesA, korSesB, korSesC;
    AudioSource sinyalA, sinyalB;
    AudioSource retarSesi;
    AudioSource rtdKdmSesi;
    [Header("Ses pitch ayarı")]
    [Space(6)]
    [Range(0.1f, 1.0f)]
    public float pitMin;
    [Range(0.1f, 1.0f)]
    public float pitMax;

    [Header("Ses Optimize")]
    // Oyun içi ses parçası düzenleyicisi değişkenleri

    public float startZam;
    public float sesSuresi;
    public float fulTime;
    float frekans;
    float ayrTim;
    /// <summary>
    /// Engine revs, roughly 0 to 1. It drives the sound pitch and volume, the rev gauge, fuel use
    /// and the rev-based wheel speed.
    /// </summary>
    float mDev;
    float mDevGos;
    float aKut;
    float aGuc;
    float kalanGuc;
    /// <summary>
    /// Magnitude that motorKuvveti is built from. It grows while accelerating in gear and is cut on
    /// over-acceleration, the handbrake or reverse gear.
    /// </summary>
    float kuvvetFak;
    float ayt;
    /// <summary>
    /// Absolute forward speed in km/h, eased 10% per physics step toward the measured value.
    /// </summary>
    float mutHz;
    /// <summary>
    /// Change of mutHz per step converted to m/s²; the factor 50 assumes 50 physics steps per
    /// second.
    /// </summary>
    float ivm;
    float oncekiHz;
    /// <summary>
    /// Speed at the last gear change. While a shift is still running, drive force is cut whenever
    /// mutHz is above it.
    /// </summary>
    float araHz;
    /// <summary>
    /// Target speed while coasting or braking. yavaslamaDenetle lowers it every step and pushes the
    /// truck toward it.
    /// </summary>
    public float yavaslama;
    float uyum;
    int yktBit;
    float yktOlcumZamani;
    float anlYakTuk;
    int sesno;
    int kts;
    float egim;//eğim değişkeni
    /// <summary>
    /// Road slope in radians, positive when the front wheel's ground point is higher than the rear
    /// one's. egmKuv is aKut * sin(egmR).
    /// </summary>
    float egmR;
    float egmKuv;
    float kypYayBoyu;
    float aciZ;
    /// <summary>
    /// Rollover counter: 0 when upright, set to 2 when the roll passes 50 degrees, then rising by 1
    /// per step up to 2000.
    /// </summary>
    float devrildi;
    /// <summary>
    /// vhz is the top speed of the current gear and altVhz the top speed of the gear below, or 0 in
    /// gear 1.
    /// </summary>
    float vhz, altVhz;
    /// <summary>
    /// Time since the last gear change, rising 0.012 per step. Values above 1 mean the shift is
    /// finished.
    /// </summary>
    float ara;
    /// <summary>
    /// Smoothed throttle that approaches qq.vitesYonu, so its sign follows the selected driving
    /// direction.
    /// </summary>
    float gazz;
    /// <summary>
    /// 0 means free steering, 1 holds the stored heading, and 2 blocks the heading hold for 3
    /// seconds after a collision.
    /// </summary>
    public int duzGit;
    float drksyn;
    float drkAci;
    float sonAci;
    float mxHz;
    float dnMxHz;//eğimdeki max hız
    float ytks;
    /// <summary>
    /// Top speed from engine power alone. mxHz subtracts the load from it.
    /// </summary>
    float gucHzi;
    float rbHizi;
    float isrt;
    /// <summary>
    /// Driving direction, updated only beyond ±3 km/h, so small speed jitter near a standstill does
    /// not flip it. isrt is the raw sign of qq.hiz.
    /// </summary>
    float hYonu;
    float hspHiz;//hız sensörünün algıladığı hız(direksiyon varken)
    float[] tekHz;//Tekerlerin bağımsız hesaplanan hızları

    KamyonNitelikleri kNit;
    float hizKatsayi;
    float devirKatsayi;
    float yakitKatsayi;
    [HideInInspector] public bool aktif;
    float d1;
    bool korna;
    float kDelay;
    ConfigurableJoint cj;
    Vector3 tUp;
    qq qq;
    MenuYonet mnYonet;
    /// <summary>
    /// Cruise target in km/h. Values of 300 and above (reset to 3000) mean cruise is off.
    /// </summary>
    int sbtHiz;
    int suspTest;
    /// <summary>
    /// Retarder level. It follows qq.rtd and decays once qq.rtd drops below 1.
    /// </summary>
    float rtd;
    string aAdi;
    Transform center;


    /// <summary>
    /// The set-up calls must keep this order. TekerYuklemeleriniYap needs the wheel count and
    /// radius from AracNitelikleriSet, TekerleriKonumla needs the pivots it creates, and the
    /// friction curves and gauges need kNit.
    /// </summary>
    private void Start() {
        kNit = GetComponentInChildren<KamyonNitelikleri>();
        qq = GameObject.Find("AracOrganize").GetComponent<qq>();
        mnYonet = GameObject.Find("AracOrganize").GetComponent<MenuYonet>();
        // 3000 marks cruise control as off.
        sbtHiz = 3000;
        // The crash counter starts at 6 and reaching 10 triggers the breakdown call in
        // OnCollisionEnter, so four counted heavy crashes cause a breakdown.
        qq.carpmaSay = 6;
        carpmaIzni = true;
        // Must run before AracRigitBody, because that method reads comY for the centre of mass.
        AraclaraOzel();

        AracRigitBody();
        AracNitelikleriSet();
        TekerYuklemeleriniYap();
        TekerleriKonumla();
        SurtunmeOnyuklemesi();
        gostergeDireksiyon();
        if (aktif)
        {
            AracAktifseSet();
        }
        // The clamp in vitesDegistir keeps qq.vts at 1, so this call only sets vhz to 9 * 1.3 =
        // 11.7, altVhz to 0, kuvvetFak to 0 and ara to 0.
        qq.vts = 1;
        vitesDegistir(-1, 0);// araç bilgilerini gösterir
    }

    /// <summary>
    /// Truck numbers 0 to 5 get a fixed comY. Any other number keeps the inspector value.
    /// </summary>
    void AraclaraOzel()
    {
        if (cekiciNo == 0)
        {
            comY = 0.75f;
        }
        if (cekiciNo == 1)
        {
            comY = 0.6f;
        }
        if (cekiciNo == 2)
        {
            comY = 0.5f;
        }
        if (cekiciNo == 3)
        {
            comY = 0.5f;
        }
        if (cekiciNo == 4)
        {
            comY = 0.5f;
        }
        if (cekiciNo == 5)
        {
            comY = 0.7f;
        }
    }

    void AracRigitBody() {
        rbd = GetComponent<Rigidbody>();
        rbd.mass = 7000;
        rbd.drag = 0.1f;
        rbd.angularDrag = 0.2f;
        rbd.interpolation = RigidbodyInterpolation.Interpolate;
        // maxAngularVelocity starts at 1.3 and is lowered by dinamikOptimize above 70 km/h.
        rbd.centerOfMass = Vector3.up * -comY;
        rbd.maxAngularVelocity = 1.3f;
    }

    void devrildiCollider() {
    }

    /// <summary>
    /// Each gauge factor multiplies a live value: hizKatsayi times mutHz, devirKatsayi times a rev
    /// value between 700 and 4300, and yakitKatsayi times qq.yakit, each giving a needle angle in
    /// degrees.
    /// </summary>
    void gostergeDireksiyon() {
        hizKatsayi = kNit.GostergeHizYuz / 100f;
        devirKatsayi = kNit.GostergeDevirUcbin / 3000f;
        yakitKatsayi = kNit.GostergeYakitMax / kNit.yakitDepo;
        direks = transform.GetChild(0).Find("Direksiyon");
        hizG = trans2("HizMerkez");
        devirG = trans2("DevirMerkez");
        yakitG = trans2("YakitMerkez");
        stopObj = trans("LightStop");
        stopObj.gameObject.SetActive(false);
    }

    /// <summary>
    /// Transform.Find returns null when no child of the first child has that name, so every
    /// requested object must exist under it.
    /// </summary>
    Transform trans(string nm) {
        return transform.GetChild(0).Find(nm);
    }

    /// <summary>
    /// Returns the first child of the named object, which is the part the gauge code rotates.
    /// </summary>
    Transform trans2(string nm) {
        return transform.GetChild(0).Find(nm).GetChild(0);
    }

    void AracNitelikleriSet() {
        TekerSayisi = kNit.tekerSayisi;
        TekerPlani = kNit.tekerPlani;
        radius = kNit.yariCap;

        // A missing PlayerPrefs key reads as 0, which gives susBoyu 0.16 and damp 0.94.
        suspan(PlayerPrefs.GetInt("Aksesuarsuspansiyon"));
    }

    /// <summary>
    /// guceBagliMaxHhiz must run before maxHzHesapla, because that method builds mxHz from gucHzi.
    /// </summary>
    void AracAktifseSet() {
        sesleriYukle();
        guceBagliMaxHhiz();
        maxHzHesapla(0);
        DorseBaglantısıEkle();
        carpısmaSesleriObj();
    }

    void motorStart() {
        marsSesi.Play();
        marsSesi.volume = qq.sesSev * 0.4f;
    }

    void carpısmaSesleriObj() {
        GameObject carpmaObj = new GameObject("CarpmaObjesi");
        carpmaObj.tag = "Cars";
        carpmaObj.AddComponent<CarpmaSesi>();
        carpmaObj.transform.position = Vector3.zero;
    }

    /// <summary>
    /// Top speed grows with power to the 0.6. For example, a power of 400 gives 3.7 * 36.4 = about
    /// 135 km/h.
    /// </summary>
    void guceBagliMaxHhiz() {
        gucHzi = 3.7f * Mathf.Pow(kNit.aracGucu, 0.6f);
    }

    /// <summary>
    /// yuk is the trailer load in kg. Without a load (yuk &lt; 1) only 40% of the power is used.
    /// Each kg takes 0.001 km/h off the top speed, so a 20000 kg load lowers it by 20. The fuel
    /// factor ytks is 0.15 + 0.0000032 * total mass: 0.172 for the bare 7000 kg truck, or 0.236
    /// with that load.
    /// </summary>
    void maxHzHesapla(float yuk)
    {
        aGuc = kNit.aracGucu * 75;
        if (yuk < 1) {
            aGuc *= 0.4f;
        }
        aKut = rbd.mass + yuk;
        mxHz = gucHzi - 0.001f * yuk;
        ytks = 0.15f + aKut * 0.0000032f;
    }

    /// <summary>
    /// Builds one pivot and one mesh holder per wheel under the truck; the first four pivots also
    /// get a WheelCollider.
    /// </summary>
    void TekerYuklemeleriniYap() {
        tekHz = new float[TekerSayisi];
        Mesh = new Transform[TekerSayisi];
        MesTrs = new Transform[TekerSayisi];
        WelPiv = new Transform[TekerSayisi];
        // The collider array always has 4 slots. If TekerSayisi were below 4, the loops over
        // wcolSayisi would reach empty slots.
        wcolSayisi = 4;

        WelCol = new WheelCollider[wcolSayisi];
        for (int i = 0; i < TekerSayisi; i++) {
            WelPiv[i] = new GameObject("Wheel" + i).transform;
            WelPiv[i].SetParent(transform);
            WelPiv[i].localEulerAngles = Vector3.zero;
            // The tiny brake and motor torques start the colliders off; real drive comes from
            // AddForceAtPosition in TekerDikeyiDondurCekis.
            if (i < wcolSayisi) {
                WelCol[i] = WelPiv[i].gameObject.AddComponent<WheelCollider>();
                WelCol[i].brakeTorque = 1;
                WelCol[i].motorTorque = 0.1f;
            }

            MesTrs[i] = new GameObject("MesTrs" + i).transform;
            MesTrs[i].SetParent(transform);
            MesTrs[i].localEulerAngles = Vector3.zero;

            // Index 0 and 1 are the front pair; all the others use the rear prefab.
            if (i < 2) {
                Mesh[i] = Instantiate(tekerOn, Vector3.zero, Quaternion.identity);
            } else {
                Mesh[i] = Instantiate(tekerArka, Vector3.zero, Quaternion.identity);
            }

            // Right-side meshes (odd indices) have their children turned 180 degrees about the
            // mesh's up axis so they mirror the left side.
            if (i % 2 > 0) {
                for (int b = 0; b < Mesh[i].childCount; b++) {
                    Mesh[i].GetChild(b).transform.RotateAround(Mesh[i].position, Mesh[i].up, 180);
                }
            }

            Mesh[i].SetParent(MesTrs[i]);
            Mesh[i].localPosition = Vector3.zero;
            Mesh[i].localEulerAngles = Vector3.zero;
            // The mesh is scaled to the wheel diameter, 2 * radius.
            Mesh[i].localScale = Vector3.one * radius * 2;
        }
    }

    /// <summary>
    /// Front pair at +aks, rear pair at -aks, and a third pair at aks3 only when there are more
    /// than four wheels.
    /// </summary>
    void TekerleriKonumla() {
        AksSet(0, kNit.aks);
        AksSet(2, -kNit.aks);
        if (TekerSayisi > 4) {
            AksSet(4, kNit.aks3);
        }

        // oran = front track / wheelbase. For example, genislik 1 and aks 2 give 2 / 4 = 0.5.
        float sOn = (WelPiv[0].position - WelPiv[1].position).magnitude;
        float sArka = (WelPiv[1].position - WelPiv[3].position).magnitude;
        oran = sOn / sArka;
    }

    /// <summary>
    /// t is the left wheel of an axle and t + 1 the right one. Each mesh holder sits 0.15 below its
    /// pivot.
    /// </summary>
    void AksSet(int t, float aksZ) {
        Vector3 konum = new Vector3(-kNit.genislik, 0, aksZ);
        WelPiv[t].localPosition = konum;
        MesTrs[t].localPosition = konum - Vector3.up * 0.15f;
        konum = new Vector3(kNit.genislik, 0, aksZ);
        WelPiv[t + 1].localPosition = konum;
        MesTrs[t + 1].localPosition = konum - Vector3.up * 0.15f;
    }

    /// <summary>
    /// These values overwrite any inspector settings. GetCurve maps them as Tutunma to
    /// extremumSlip, TutunmaVal to extremumValue, Kayma to asymptoteSlip, KaymaVal to
    /// asymptoteValue and Israr to stiffness.
    /// </summary>
    void SurtunmeOnyuklemesi() {
        DuzyonKavrama = new SurtunmeCurve();
        YanalKavrama = new SurtunmeCurve();

        DuzyonKavrama.Tutunma = 0.4f;
        DuzyonKavrama.TutunmaVal = 1.0f;
        DuzyonKavrama.Kayma = 0.8f;
        DuzyonKavrama.KaymaVal = 0.5f;
        DuzyonKavrama.Israr = 1;

        YanalKavrama.Tutunma = 0.2f;
        YanalKavrama.TutunmaVal = 2.0f;
        YanalKavrama.Kayma = 2f;
        YanalKavrama.KaymaVal = 0.75f;
        YanalKavrama.Israr = 2.9f;
    }

    /// <summary>
    /// The counter delays the first application until the 11th call, after which Guncelle turns
    /// false and this method stops being called.
    /// </summary>
    void GuncelA() {
        sayac++;
        if (sayac > 10) {
            sayac = 0;
            Guncelle = false;
            suspansiyonSet();
            TekerSürtünmeleriSet();
        }
    }

    /// <summary>
    /// Writes the same spring to colliders 0–3.
    /// </summary>
    void suspansiyonSet() {
        yayBoy = 0.16f;

        JointSpring suspansiyon;
        suspansiyon = new JointSpring();
        suspansiyon.spring = yayKuvveti;
        // The damper is a fraction of the spring, so changing yayKuvveti also scales the damping.
        suspansiyon.damper = yayKuvveti * dampOrn;
        suspansiyon.targetPosition = yayBoy * 0.5f;
        for (int i = 0; i < 4; i++) {
            WelCol[i].suspensionSpring = suspansiyon;
            WelCol[i].suspensionDistance = yayBoy;
        }
    }

    /// <summary>
    /// Radius, collider mass, damping and both friction curves are reapplied to all four colliders.
    /// The lower bound keeps a tiny or zero yariCap from reaching them.
    /// </summary>
    void TekerSürtünmeleriSet() { 
        if(radius < 0.1) {
            radius = 0.1f;
        }

        for (int i = 0; i < wcolSayisi; i++) {
            WelCol[i].mass = 1;
            WelCol[i].radius = radius;
            WelCol[i].wheelDampingRate = 0.9f;
            WelCol[i].forwardFriction = GetCurve(DuzyonKavrama);
            WelCol[i].sidewaysFriction = GetCurve(YanalKavrama);
        }
    }
    /// <summary>
    /// Copies a SurtunmeCurve into Unity's WheelFrictionCurve struct; a new struct is built on
    /// every call.
    /// </summary>
    WheelFrictionCurve GetCurve(SurtunmeCurve sc) {
        return new WheelFrictionCurve {
            extremumSlip=sc.Tutunma,
            extremumValue=sc.TutunmaVal,
            asymptoteSlip=sc.Kayma,
            asymptoteValue=sc.KaymaVal,
            stiffness=sc.Israr
        };
    }

    // geliştirici için
    void Update() {//Oyun içi ince ayar alanı
        // The tuning keys are skipped when qq.telefon is set.
        if (!qq.telefon) {
            gelistirici();
        }
    }

    /// <summary>
    /// Objects whose name starts with "Yol" are ignored entirely, so touching them does not change
    /// the speed memory, the crash state or the heading hold.
    /// </summary>
    void OnCollisionEnter(Collision col) {
        if (col.transform.name.Substring(0, 3) == "Yol") {
            return;
        }
        // Keeps 94% of the current speed as the coasting target, so the truck does not push back
        // up to its pre-impact speed.
        rbHizi = Vector3.Dot(rbd.velocity, transform.forward);
        mutHz = 0.94f * Mathf.Abs(rbHizi) * 3.6f;
        yavaslama = mutHz;
        // Blocks the heading hold for 3 seconds; duzGitEtkin sets it back to 0.
        duzGit = 2;
        Invoke("duzGitEtkin", 3.0f);
        d1 = col.relativeVelocity.magnitude;
        // Collisions with objects tagged "Cars" add damage only while a trailer is attached, at 4
        // per unit of impact speed (5 gives 20). They report 100 + impact speed so the value
        // differs from a wall hit, which reports the raw speed when it is above 2.
        if (col.transform.tag == "Cars") {
            if (dorseDr > 0) {
                qq.hasar += (int)(d1 * 4);
            }
            // A report is sent only when the other car's name differs from the last car reported,
            // so repeated contacts with the same car count once.
            if (d1 > 1 && col.transform.name != aAdi) {
                qq.carpmaOldu = 100 + d1;
                aAdi = col.transform.name;
            }
        } else {
            if (d1 > 2) {
                qq.carpmaOldu = d1;
            }
        }
        qq.carpPos = col.contacts[0].point;//Duvarlarla çıkan kazalar için
        // An impact faster than 6 raises the counter once, then carpmaIzni stays false for 5
        // seconds. When the count reaches 10 the breakdown handler is called.
        if (qq.carpmaSay < 10 && d1 > 6 && carpmaIzni) {
            carpmaIzni = false;
            qq.carpmaSay++;
            Invoke("carpmayaIzinVer", 5.0f);
        }
        if (qq.carpmaSay == 10) {
            mnYonet.arizaVarVideoHazirmi();
        }
    }

    void duzGitEtkin(){
        duzGit = 0;
    }

    void carpmayaIzinVer()
    {
        carpmaIzni = true;
    }

    void donmayiKaldir() {
        rbd.constraints = RigidbodyConstraints.None;
    }

    /// <summary>
    /// km = true freezes the truck and sets aktif false, so FixedUpdate stops. On resume, the speed
    /// stored in rbHizi is given back along the forward axis, and an attached trailer gets the same
    /// treatment.
    /// </summary>
    public void cekiciPause(bool km) {
        aktif = !km;
        rbd.isKinematic = km;
        rbd.velocity = transform.forward * rbHizi;
        if (qq.start == 3) {
            if (km) {
                motorSesi.Stop();
            } else {
                motorSesi.Play();
            }
            if (km) {
                retarSesi.Stop();
            }else if (rtd > 0.1f) {
                retarSesi.Play();
            }
        }
        if(dorseDr > 0) {
            cj.connectedBody.GetComponent<Rigidbody>().isKinematic = km;
            cj.connectedBody.GetComponent<Rigidbody>().velocity = transform.forward * rbHizi;
        }
    }

    /// <summary>
    /// Speed, acceleration, rollover and wheel raycasts are handled before the rollover
    /// early-return. Driver input, the engine, braking, steering and gauges run only while the
    /// truck is upright.
    /// </summary>
    void FixedUpdate() {
        if (!aktif) {
            return;
        }

        tUp = transform.up;
        rbHizi = Vector3.Dot(rbd.velocity, transform.forward);
        // Easing 10% per step smooths the speed: if the truck jumps from 0 to 36 km/h, mutHz reads
        // 3.6 after one step.
        mutHz = Mathf.LerpUnclamped(mutHz, Mathf.Abs(rbHizi) * 3.6f, 0.1f);
        // Dividing by 3.6 turns km/h into m/s; times 50 gives a per-second rate at 50 physics
        // steps per second.
        ivm = (mutHz - oncekiHz) * 50 / 3.6f;
        oncekiHz = mutHz;//araç ivmesinin bulunması
        // Only the player-selected truck writes the shared speed, direction and brake state.
        if (cekiciNo == qq.arac) {
            qq.hiz = Mathf.Lerp(qq.hiz, rbHizi * 3.6f, 0.5f);
            isrt = Mathf.Sign(qq.hiz);
            if (qq.hiz > 3) {
                hYonu = 1;
            }
            if (qq.hiz < -3) {
                hYonu = -1;
            }//ani geri-ileri yön değiştirmeler
        }
        DevrilDogrul();
        TekerDikeyiDondurCekis();
        // The speed-dependent grip and spin limits are refreshed once every 60 values of qq.syc
        // rather than every step.
        if (qq.syc % 60 == 1) {
            dinamikOptimize();
        }
        if (devrildi > 0.5f) {
            return;
        }
        if (Guncelle) {
            GuncelA();
        }
        if (rtd > 0.01f) {
            retarderAktif();//retarderin aktif olması
        }
        SoforKontrolu();
        HareketInputlari();
        frenUygula();
        DireksiyonAcilariniBulUygula();
        GostergeleriGuncelle();
        kornaCal();
        // With a start value of 16 the truck copies the trailer's rotation for 15 steps after
        // coupling, until dorseDr settles at 1.
        if (dorseDr > 1) {
            dorseDr--;
            transform.localEulerAngles = cj.connectedBody.transform.eulerAngles;
        }
    }

    /// <summary>
    /// Lateral extremumSlip is 0.2 up to 70 km/h and drops by 0.005 per km/h above that, down to
    /// 0.05 at 100 km/h; 90 km/h gives 0.1. Above 70 km/h the spin limit falls from 1.3 to 0.7
    /// rad/s.
    /// </summary>
    void dinamikOptimize() {
        rbd.centerOfMass = Vector3.up * -comY;
        d1 = Mathf.Clamp(0.2f - (mutHz - 70) * 0.005f, 0.05f, 0.2f);
        YanalKavrama.Tutunma = d1;
        for (int i = 0; i < wcolSayisi; i++) {
            WelCol[i].sidewaysFriction = GetCurve(YanalKavrama);
        }
        d1 = 1.3f;
        if (mutHz > 70) {
            d1 = 0.7f;
        }
        rbd.maxAngularVelocity = d1;
    }

    /// <summary>
    /// Input, fuel and breakdown handling apply only to the truck whose cekiciNo matches qq.arac.
    /// </summary>
    void SoforKontrolu() {
        if (cekiciNo == qq.arac) {
            oyuncuKontrolu();
            yakitTakibi();
            arizaOnarimSureci();
        }
    }

    /// <summary>
    /// Runs only when the crash count is 11. A force of ±2000 that swings 8 times per second, plus
    /// six times as much sideways, shakes the truck until it drops below 4 km/h; the engine then
    /// goes to stop state 4 and the count moves to 12, so this happens once.
    /// </summary>
    void arizaOnarimSureci() {
        if (qq.carpmaSay == 11) {
            motorKuvveti = 2000 * Mathf.Sin(8 * Time.time);
            rbd.AddForce(transform.forward * motorKuvveti + transform.right * 6 * motorKuvveti);

            if (motorKuvveti < 0) {
                duur = true;
            }

            if (mutHz < 4) {
                qq.gorNo = 37;
                qq.start = 4;
                qq.carpmaSay = 12;
            }
        }
    }


    /// <summary>
    /// Above 1 unit of fuel, consumption is charged every 50 steps while the engine runs.
    /// yakitTuketimi never takes fuel below 0.8, so the lower branches are reached only when
    /// qq.yakit is set lower elsewhere.
    /// </summary>
    void yakitTakibi() {
        if (qq.yakit > 1) {
            if (qq.syc % 50 == 1 && aktif && qq.start == 3)
                yakitTuketimi();
        } else if (qq.ekrNo == 12 && qq.yakit > 0.5f && mutHz > 5) {
            // On screen 12, fuel between 0.5 and 1 while moving above 5 km/h is dropped to 0.4 and
            // message 38 is shown.
            qq.yakit = 0.4f;
            qq.gorNo = 38;
            anlYakTuk = 0;
        } else if (qq.yakit < 0.5f) {
            // Below 0.5 the throttle is cut. Once the truck is below 4 km/h on screen 12, the
            // engine stops after more than 50 counted steps.
            if (gazz > 0) {
                gazz = 0;
            }

            if (mutHz < 4) {
                if (qq.ekrNo == 12) {
                    yktBit++;
                }
                if (yktBit > 50) {
                    yktBit = 0;
                    qq.gorNo = 39;
                    qq.start = 0;
                    anlYakTuk = 0;
                    motorSesi.Stop();
                }
            }
        }
    }

   
    /// <summary>
    /// Priority order: gas pressed, brake pressed, cruise active, then coasting. Pressing gas or
    /// brake cancels cruise; cruise alone keeps the throttle applied.
    /// </summary>
    void oyuncuKontrolu() {
        frenKuv = 0;
        duur = !aktif;//aktif değilse frenleme yap
        if (qq.prsGor[1] == 1) {
            gazver();
            if (sbtHiz < 300) {
                sabitHizReset();
            }
        } else if (qq.prsGor[2] == 1) {
            frenyap();
        } else if (sbtHiz < 300){
            gazver();
        } else {
            gazz = 0;
            if (qq.vtsManuel > 0 && qq.gaz > 0) {
                mnYonet.vitesDengesi(0);
            }
            qq.gaz = 0;
        }
        drksyn = qq.cr2;
        frenLambaVeSesi();
    }
    /// <summary>
    /// Marks the brake as not pressed and eases gazz 20% per step toward qq.vitesYonu.
    /// </summary>
    void gazver() {
        qq.prsGor[2] = 2;
        qq.gaz = 1;
        gazz = Mathf.Lerp(gazz, qq.vitesYonu, 0.2f);
    }
    /// <summary>
    /// Braking also cancels an active cruise.
    /// </summary>
    void frenyap() {
        duur = true;
        qq.gaz = -1;
        if (sbtHiz < 300){
            sabitHizReset();
        }
    }

    /// <summary>
    /// The light turns on as soon as duur is set. When duur clears, the light goes off, and the
    /// release sound plays only if braking lasted more than 30 counted steps.
    /// </summary>
    void frenLambaVeSesi() {
        if (duur && fisSay == 0) {
            fisSay = 1;
            stopObj.gameObject.SetActive(true);
        }
        if (fisSay > 0) {
            fisSay++;
            if (!duur) {
                stopObj.gameObject.SetActive(false);
                if (fisSay > 30) {
                    frenSesi.Play();
                }
                fisSay = 0;
            }
        }
    }
    /// <summary>
    /// The cruise target is the current speed rounded up, so 62.3 km/h gives 63.
    /// </summary>
    public void sabitHizSet(){
        qq.prsGor[1] = 2;
        sbtHiz = Mathf.CeilToInt(mutHz);
    }
    void sabitHizReset() {
        sbtHiz = 3000;
        mnYonet.hizReset();
    }
    /// <summary>
    /// qq.start works as a state machine: 1 plays the starter, 2 spins mDev up, 3 is running, 4
    /// prepares a stop and 5 winds the engine down.
    /// </summary>
    void HareketInputlari() {
        if (qq.start == 1) {
            qq.start = 2;
            mDev = 0.01f;
            motorStart();
        } else if (qq.start == 2) {
            // Starting from 0.01, revs grow 6% per step and pass 0.2 after 52 steps, a little over
            // one second, when the engine switches to running.
            gazz = 0;
            mDev *= 1.06f;
            if (mDev > 0.2f) {
                qq.start = 3;
                motorSesi.Play();
            }
        } else if (qq.start == 4) {
            // The wind-down starts from at least 0.4 revs, so the stop is audible even from idle.
            qq.start = 5;
            if (mDev < 0.4) {
                mDev = 0.4f;
            }
        } else if (qq.start == 5) {
            motorStopEt();
        }

        // In every state except running, there is no drive, the brakes are applied, and only the
        // sound is updated.
        if (qq.start != 3) {
            qq.gaz = 0;
            frenKuv = 1;
            motorKuvveti = 0;
            frenUygula();
            devirSesDuman(mDev * 0.5f, mDev);
            return;
        }

        // Available power rises from 70% at zero revs to 100% at full revs.
        kalanGuc = aGuc * (0.7f + 0.3f * mDev);
        egmKuv = aKut * Mathf.Sin(egmR);
        // dnMxHz = mxHz * (1 - egmR): a climb lowers the top speed and a descent raises it.
        dnMxHz = mxHz - egmR * mxHz;
        // Power fades in a straight line to 5% at top speed. For example, at 60 of 120 km/h on
        // flat ground it keeps 1 - 0.95 * 0.5 = 52.5%.
        kalanGuc *= 1 - 0.95f * mutHz / dnMxHz;
        // Subtracts the power needed to hold the current speed on the slope; the result is floored
        // at 0.
        kalanGuc -= egmKuv * (mutHz / 3.6f);
        if (kalanGuc < 0) {
            kalanGuc = 0;
        }
        if (qq.vtsManuel < 1) {
            otoVites();
        }
        // At 0.012 per step a shift takes about 84 steps on flat ground; climbing shortens this.
        ara += 0.012f;
        if (egmR > 0) {
            ara += 0.02f * egmR;//eğimden kazanılacak hızla aynı oranda ara için zaman kazan
        }
        if (duur) {//araba stop ediliyor veya frenleme yapılıyordur
            frenlemeYap();
        }else if (qq.gaz > 0) {//Gaza basılıyordur
            // d1 is power per kg, which scales the acceleration limit and the force growth.
            // Without a trailer it is fixed at 1.
            d1 = kalanGuc / aKut;
            if (dorseDr < 1) {
                d1 = 1;
            }
            // Acceleration above 0.2 + 1.2 * d1 m/s² trims kuvvetFak by 3% per step, and speed
            // beyond the slope top speed by 0.2%. Otherwise, after a shift and below the gear's
            // top speed, it grows by 20 + mutHz + 50 * d1 per step.
            if (ivm > 0.2f + d1 * 1.2f) {
                kuvvetFak *= 0.97f;
            } else if (mutHz > dnMxHz) {//ivme normalken art arda maxhıza ulaşmak engelleniyor
                kuvvetFak *= 0.998f;
            } else if (ara > 1f) {
                if (mutHz < vhz) {
                    kuvvetFak += 20 + mutHz + 50 * d1;
                }
                yavaslama = mutHz;
            }

            // When the throttle direction opposes the motion, for example reverse selected while
            // rolling forward, the force is tripled to stop the truck.
            if (gazz * rbHizi < -0.4f) {
                motorKuvveti = gazz * kuvvetFak * 3f;
            }else if (mutHz > vhz * 1.2f) { //havada kalan tekerler yüzünden aracın arkadan hızlanmaması için
                motorKuvveti = 0;
            }else {
                motorKuvveti = gazz * kuvvetFak;
            }

            // While the shift is still running, descents hand control to yavaslamaDenetle;
            // otherwise drive is cut above the speed at the shift. That reference speed sinks 0.1%
            // per step.
            if (ara < 1) {
                if (egmR < 0 && mutHz > 3) {
                    yavaslamaDenetle();
                } else if (mutHz > araHz) {
                    motorKuvveti = 0;
                }
                araHz *= 0.999f;
            }
            if (sbtHiz < 300) {//sabit hız
                sabitHizdaGit();
            }
            // Starts at full strength; vitesDengesiDenetle lowers it when the gear is too high for
            // the speed.
            uyum = 1;
            if (qq.vtsManuel > 0) {
                vitesDengesiDenetle();
            }
            // The handbrake blocks all drive, brakes the wheels and tilts the body with the
            // throttle.
            if (qq.elFreni) {
                frenKuv = 1;
                kuvvetFak = 0;
                motorKuvveti = 0;
                yayGerilsin(gazz);
            }else if (ara > 1f) {
                // After a shift, gas tilts the body back in proportion to the speed headroom left.
                yayaKuvvet(0.6f);
            } else {//ara 1 den küçükse yaylanmaz
                yaylan = true;
            }
        } else {
            // Without gas the truck coasts toward yavaslama. Below 0.4 km/h it holds with the
            // brake, and below 2 km/h a force against rbHizi brings it to rest.
            yaylan = true;
            yavaslamaDenetle();
            if (qq.elFreni && mutHz > 0.3f) {
                frenlemeYap();
            } else if (mutHz < 0.4f) {
                frenKuv = 1;
            } else if (mutHz < 2) {
                motorKuvveti = -rbHizi * 5000;
            }
        }
        yaylanmaYap();
        motorSesiYonet();
    }

   /// <summary>
   /// Manual-gearbox check. The lugging limit is altVhz - 1.4 * (vhz - altVhz); in gear 5 that is
   /// 25.7 - 1.4 * 7.7 = 14.9 km/h. Below it, the force scales down by mutHz / 14.9 and the
   /// mnYonet.vitesDengesi(2) and vitesDengesi(3) calls alternate every 32 ticks.
   /// </summary>
   void vitesDengesiDenetle() {
        d1 = altVhz - 1.4f * (vhz - altVhz);
        if (ara > 1 && mutHz < d1) {
            uyum = mutHz / d1;
            kuvvetFak = 10000;
            motorKuvveti = uyum * 3000;
            if (qq.syc % 32 == 1) {
                mnYonet.vitesDengesi(2);
            }
            if (qq.syc % 32 == 16) {
                mnYonet.vitesDengesi(3);
            }
        } else {
            yavaslama = mutHz;
            if (qq.syc % 32 == 1) {
                mnYonet.vitesDengesi(4);
            }
        }
        if (qq.syc % 32 == 1) {
            // Upshift hint point: 70% of the way from altVhz to vhz, which in gear 5 is 25.7 + 5.4
            // = 31.1 km/h. The hint is given only if the slope top speed still exceeds the gear's
            // top speed.
            d1 = altVhz + 0.7f * (vhz - altVhz);
            if (ara > 1 && mutHz > d1 && dnMxHz > vhz) {
                mnYonet.vitesDengesi(1);
            }
        }
    }

    /// <summary>
    /// Lowers the target speed yavaslama by a deceleration and pushes the truck toward it with 8000
    /// per km/h of difference. After the breakdown (count above 10) there is no force at all.
    /// </summary>
    void yavaslamaDenetle() {
        if (qq.carpmaSay > 10) {
            motorKuvveti = 0;
            return;
        }
        // Deceleration grows with speed and revs, plus a retarder term above 6 km/h.
        d1 = -(10 + 1.6f * mutHz + mDev * 100);
        if (mutHz > 6) {
            d1 -= 7 * mutHz * rtd;
        }
        // The slope term is signed by direction: a climb adds deceleration, while a descent
        // reduces it and can turn it into acceleration.
        d1 -= egmKuv * isrt;
        // Converts to km/h per step. For example, at 50 km/h, mDev 0.5, flat, 7000 kg and a 0.02 s
        // step: -140 * 9.81 / 7000 * 0.02 * 3.6 = -0.014 km/h per step, about 0.7 km/h per second.
        d1 = 9.81f * d1 / aKut;
        d1 *= Time.fixedDeltaTime;
        d1 *= 3.6f;
        // The target is kept between 0 and 160 km/h. When rolling backwards it also decays 0.2%
        // per step.
        yavaslama = Mathf.Clamp(yavaslama += d1, 0, 160);
        if (isrt < 0) {
            yavaslama *= 0.998f;
        }
        // The sign follows hYonu, so the force always pulls the speed toward yavaslama. kuvvetFak
        // scales from 10% at a standstill up to 100% at 27 km/h.
        if (mutHz > 3) {
            if (hYonu > 0) {
                motorKuvveti = yavaslama - mutHz;
            } else {
                motorKuvveti = mutHz - yavaslama;
            }
            motorKuvveti *= 8000;
            d1 = Mathf.Min(1, 0.1f + mutHz / 30);
            kuvvetFak = Mathf.Abs(motorKuvveti * d1);
        } else {
            kuvvetFak = 0;
            motorKuvveti = 0;
            yavaslama = mutHz;
        }
    }

    /// <summary>
    /// Braking force is 10000 against the motion above 4 km/h and proportional to speed below that,
    /// eased by 20% once deceleration passes 5 m/s².
    /// </summary>
    void frenlemeYap() {
        yavaslama = mutHz;
        // A shift still running is moved to 0.96, so it finishes about four steps later.
        if(ara < 1) {
            ara = 0.96f;
        }
        if (mutHz > 4) {
            motorKuvveti = -isrt * 10000f;
        } else {
            motorKuvveti = -isrt * mutHz * 1000f;
        }
        if (ivm < -5) {
            motorKuvveti *= 0.8f;
        }
        if (mutHz < 1) {
            yaylan = true;
            frenKuv = 1;
            motorKuvveti = 0;
        } else {
            // Tilts the body forward by 0.3, or by 0.6 with a trailer, against the driving
            // direction.
            d1 = 0.3f;
            if (dorseDr > 0) {
                d1 += 0.3f;
            }
            yayGerilsin(-hYonu * d1);
        }
    }
    /// <summary>
    /// Drive is cut above the target, and cruise cancels below 80% of it (below 64 for an 80
    /// target). Within 1 km/h the shown speed snaps to the target.
    /// </summary>
    void sabitHizdaGit() {
        if (mutHz > sbtHiz) {
            motorKuvveti = 0;
        }
        if (mutHz < sbtHiz * 0.8f){
            sabitHizReset();
        }
        d1 = Mathf.Abs(mutHz - sbtHiz);
        if (d1 < 1) {//sabit hız moduna girerken hızı sabitleme
            qq.hiz = sbtHiz;
        }
    }

    /// <summary>
    /// Upshift needs speed above the gear top, remaining power above aGuc / (gear + 1), and shift
    /// time above 1.5 + 0.3 * gear (2.7 in gear 4). It happens only in forward drive, and the next
    /// shift runs shorter when off the gas (ara starts at 0.7 instead of 0).
    /// </summary>
    void otoVites() {
        if (mutHz > vhz && kalanGuc > aGuc / (qq.vts + 1) && ara > 1.5f + qq.vts * 0.3f) {
            if (qq.vitesYonu > 0) {
                if (qq.gaz > 0) {
                    vitesDegistir(1, 0);
                }else {
                    vitesDegistir(1, 0.7f);
                }
            }
        }else if (qq.vts > 1 && mutHz < vhz * 0.7 && ara > 1) {
            // Downshift below 70% of the gear top speed, once the last shift has finished.
            vitesDegistir(-1, 0.5f);
        }
    }

    /// <summary>
    /// A downshift is refused above vhz + gear (38.4 km/h in gear 5). From gear 3 and up below 5
    /// km/h, it drops straight to gear 1 because the clamp stops -12 at 1. An upshift needs the
    /// slope top speed to exceed the gear top speed.
    /// </summary>
    public void manVitesDegistir(int v) {
        araHz = mutHz;
        if (v < 0) {
            if (mutHz > vhz + qq.vts) {
                return;
            }
            if (qq.vts > 2 && mutHz < 5) {
                vitesDegistir(-12, 0.5f);
            } else {
                vitesDegistir(v, 0.5f);
            }
        } else if (dnMxHz > vhz) {
            // Every manual change goes through vitesDegistir, which restarts the shift timer and
            // recomputes the gear speed band.
            vitesDegistir(v, 0);
        }
        VitesIleriGeri();//yavaş arabayla geri giderken ters dönmemesi için geride tutacak kuvvet
    }

    /// <summary>
    /// Only in gear 1: resets the coasting target and gives a holding force that grows with the
    /// slope.
    /// </summary>
    public void VitesIleriGeri() {//geri yavaş giderken gerekli ayar
        if (qq.vts > 1) {
            return;//geri vitesinde değilse çalışmaz
        }
        yavaslama = mutHz;
        kuvvetFak = 200 + Mathf.Abs(egmR) * 1000;
    }

    /// <summary>
    /// Gears are clamped to 1–12. Gear speeds follow 9 * 1.3^n: 11.7 km/h in gear 1, 15.2 in gear
    /// 2, 209.7 in gear 12.
    /// </summary>
    void vitesDegistir(int v, float ar) {
        ara = ar;
        araHz = mutHz;
        // Gear 1 is reverse, per the existing comment, so the force factor is cleared there.
        qq.vts = Mathf.Clamp(qq.vts + v, 1, 12);
        if (qq.vts == 1) {//geri vites
            kuvvetFak = 0;
        }
        if (qq.vtsManuel > 0) {//vites ekranındaki yazı
            mnYonet.vitesiGoster();
        }
        // The top of the band is this gear's speed and the bottom is the previous gear's speed,
        // except in gear 1 where the bottom is 0.
        vhz = 9 * Mathf.Pow(1.3f, qq.vts);
        if (qq.vts == 1) {
            altVhz = 0;//geri vitesinde alt vites hızı 0; hep max devirde tutacak 
        } else {
            altVhz = 9 * Mathf.Pow(1.3f, qq.vts - 1);
        }
    }

    /// <summary>
    /// Picks a rev target for the current case. d1 becomes an extra volume term for devirSesDuman:
    /// negative while coasting, positive under load.
    /// </summary>
    void motorSesiYonet() {
        if (duur) {
            devirDusur();
        } else if (qq.gaz == 0 && ara > 1) {
            // Coasting after a shift: revs follow the speed's fraction of the gear top at 6% per
            // step, and the sound gets quieter.
            d1 = -0.2f * mDev;
            mDev = Mathf.Lerp(mDev, mutHz / vhz, 0.06f);
            mDev = Mathf.Clamp01(mDev);
        } else if (qq.gaz > 0 && mutHz < 1) {
            d1 = 0.2f;
            mDev = Mathf.Lerp(mDev, 1, 0.06f);
        } else if (gazz * rbHizi > -0.1f && ara > 1) {
            // Pulling in gear: revs aim at 0.7 + 0.3 * the speed ratio in gear 1, or 0.2 + 0.8 *
            // the ratio in other gears.
            d1 = 0.2f;
            float ra = Mathf.Clamp01(mutHz / vhz);
            if (qq.vts == 1){
                ra = 0.7f + 0.3f * ra;
            }else {
                ra = 0.2f + 0.8f * ra;
            }
            mDev = Mathf.Lerp(mDev, ra, 0.06f);
        } else if (ara < 1) {
            // During a shift revs fall, and once they drop below 0.3 the shift is treated as
            // finished.
            devirDusur();
            if (mDev < 0.3) {
                ara = 1;
            }
        } else {
            devirAyarla(0.3f);
        }
        // When fuel is at or below 0.5 the pitch floor is halved and the extra volume term is
        // dropped.
        if (qq.yakit > 0.5) {
            devirSesDuman(1, d1);
        } else {
            devirSesDuman(0.5f, 0);
        }
    }

    /// <summary>
    /// Under gas revs drift toward 0.9 at 3% per step, otherwise toward the speed ratio at 6%. The
    /// result stays within 0 to 1.
    /// </summary>
    void devirAyarla(float k) {
        d1 = k;
        if (qq.gaz > 0) {
            mDev = Mathf.Lerp(mDev, 0.9f, 0.03f);
        } else {
            mDev = Mathf.Lerp(mDev, mutHz / vhz, 0.06f);
        }
        mDev = Mathf.Clamp01(mDev);
    }

    /// <summary>
    /// Revs fall 1% per step, and the volume term lowers with them.
    /// </summary>
    void devirDusur() {
        mDev *= 0.99f;
        d1 = -0.1f * mDev;
    }

    void devirSesDuman(float min, float ex) {
        // Pitch is a floor plus a rev share; for example pitMin 0.5, pitMax 0.9 and mDev 0.5 give
        // 0.95.
        motorSesi.pitch = pitMin * min + pitMax * mDev;

        // Engine volume scales with the camera mode squared, capped at 4, so the outside view is
        // louder, and with the sound level.
        motorSesi.volume = Mathf.Lerp(motorSesi.volume, qq.sesSev * (Mathf.Min(qq.camModu * qq.camModu, 4)) * 0.15f * (0.4f + 0.6f * mDev + ex), 0.1f);
        // Reports revs offset by 1.1 to the shared qq.dmn value.
        qq.dmn = mDev + 1.1f;
    }

    /// <summary>
    /// Revs fall 6% per step; from 0.4 they pass 0.04 after 38 steps, when the engine state returns
    /// to 0 and the sound stops.
    /// </summary>
    void motorStopEt() {
        mDev = Mathf.LerpUnclamped(mDev, 0, 0.06f);
        if (mDev < 0.04) {
            qq.start = 0;
            anlYakTuk = 0;
            motorSesi.Stop();
        }
    }

    /// <summary>
    /// The tilt shrinks as speed approaches the slope top speed. It is halved when the gear is
    /// lugging (uyum &lt; 0.8) and halved again without a trailer.
    /// </summary>
    void yayaKuvvet(float f) {
        d1 = f * gazz * (dnMxHz - mutHz) / dnMxHz;
        if (uyum < 0.8f) {
            d1 *= 0.5f;
        }
        if (dorseDr < 1) {
            d1 *= 0.5f;
        }
        yayGerilsin(d1);
    }

    /// <summary>
    /// Stops the spring's own motion and eases the front offset 6% per step toward -yg * susBoyu.
    /// </summary>
    void yayGerilsin(float yg) {
        hizY = 0; yaylan = false;
        // Input is kept between -1 and 0.7 and its sign flipped. For example, yg 0.6 with susBoyu
        // 0.16 gives a target of -0.096.
        yg = -Mathf.Clamp(yg, -1f, 0.7f);
        posY = Mathf.Lerp(posY, yg * susBoyu, 0.06f);
    }

    /// <summary>
    /// A simple damped spring: each step the velocity is pulled back by 1.6% of the offset (only
    /// while yaylan), then multiplied by damp, and the offset moves by the velocity. Only the front
    /// pivots 0 and 1 move, which also moves their WheelColliders.
    /// </summary>
    void yaylanmaYap() {
        if (yaylan) {
            hizY -= 0.016f * posY;
        }
        hizY *= damp;
        posY += hizY;
        // kypYayBoyu is set to 0 earlier in the same step, so the height is just posY.
        d1 = kypYayBoyu + posY;
        WelPiv[0].localPosition = new Vector3(-kNit.genislik, d1, kNit.aks);
        WelPiv[1].localPosition = new Vector3(kNit.genislik, d1, kNit.aks);
    }

    /// <summary>
    /// Cycles the suspension level through 0, 1, 2, 3 and applies it.
    /// </summary>
    void suspansiyonAyarla() {
        suspTest++;
        if(suspTest > 3) {
            suspTest = 0;
        }
        suspan(suspTest);
        suspansiyonSet();
    }

    public void suspansiyonUygula(int supansiyonNo) {
        suspan(supansiyonNo);
        suspansiyonSet();
    }

    /// <summary>
    /// Each level adds 0.04 to the tilt range and 0.01 to the damping factor; level 3 gives 0.28
    /// and 0.97.
    /// </summary>
    void suspan(int supansiyonNo){
        susBoyu = 0.16f + 0.04f * supansiyonNo;
        damp = 0.94f + 0.01f * supansiyonNo;
    }

    /// <summary>
    /// With a trailer the rear pivots sit 0.02 lower.
    /// </summary>
    void arkaSuspansiyonSet() {
        d1 = 0;
        if (dorseDr > 0) {
            d1 = -0.02f;
        }
        WelPiv[2].localPosition = new Vector3(-kNit.genislik, d1, -kNit.aks);
        WelPiv[3].localPosition = new Vector3(kNit.genislik, d1, -kNit.aks);
    }

    /// <summary>
    /// Charges fuel for the time since the last call, at most 2 seconds. The first call measures
    /// from time 0.
    /// </summary>
    void yakitTuketimi() {
        float an = Time.time - yktOlcumZamani;
        yktOlcumZamani = Time.time;
        if (an > 2) {
            an = 2;
        }
        // The idle base rate is random between 1.9 and 2.3, plus 5 * revs while gas is pressed.
        float anlktuk = Random.Range(1.9f, 2.3f);
        if (qq.prsGor[1] == 1) {
            anlktuk += 5 * mDev;
        }
        if (qq.prsGor[1] == 1 && ara > 1) {
            // After a shift with gas held, each km/h adds ytks to the rate.
            d1 = anlktuk + mutHz * ytks;//ytks-katsayi
        } else {
            d1 = anlktuk;
        }

        // Per-hour rate to per-second rate; climbing adds a term proportional to speed, mass and
        // slope.
        d1 /= 3600;
        float ekHz = mutHz / 3.6f;
        if (egim > 0) {
            d1 += 9.81f * ekHz * aKut * Mathf.Sin(egmR) / 13000000;
        }
        d1 *= an;
        ekHz *= an;
        // Distance in metres over the interval, inverted, so d1 * ekHz is consumption per 100 km.
        // It is used only above 2 km/h, so a near-zero distance never feeds anlYakTuk.
        ekHz = 100000f / ekHz;
        if (qq.prsGor[1] == 1 && mutHz > 2) {
            anlYakTuk = Mathf.Lerp(anlYakTuk, d1 * ekHz, 0.4f);
        } else {
            anlYakTuk = Mathf.Lerp(anlYakTuk, anlktuk, 0.4f);
            // Without gas or while nearly stopped, fuel falls at the base rate / 360 per second; a
            // base of 2.1 costs 0.0583 per second after the factor 10.
            d1 = anlktuk / 360;
            d1 *= an;
        }
        // The subtraction never takes fuel below 0.8.
        qq.yakit = Mathf.Max(0.8f, qq.yakit - d1 * 10);
    }

    /// <summary>
    /// prsGor[5] equal to 1 means the horn is held. Start and stop run only on a change, because of
    /// the korna flag.
    /// </summary>
    void kornaCal() {
        if (qq.prsGor[5] == 1) {
            if (!korna) {
                kornaStart();
            }
        } else if (korna) {
            kornaStop();
        }
    }

    /// <summary>
    /// Always plays the click. The level is updated only for a positive qq.rtd; a zero level is
    /// handled by the decay in retarderAktif.
    /// </summary>
    public void retarderSet(){
        rtdKdmSesi.Play();
        if (qq.rtd > 0) {
            rtd = qq.rtd;
            if (!retarSesi.isPlaying) {
                retarSesi.Play();
            }
        }
    }

    void retarderAktif() {
        // Pitch rises with the fifth root of speed: at 80 km/h the target is 0.8 * 2.41 - 1 + 0.3
        // = 1.23. Both pitch and volume move at most 0.05 per step.
        d1 = 0.8f * Mathf.Pow(1 + mutHz, 0.2f) - 1;
        retarSesi.pitch = Mathf.MoveTowards(retarSesi.pitch, d1+0.3f, 0.05f);
        // Silent below 6 km/h, otherwise louder by 0.05 per level.
        if (mutHz < 6) {
            d1 = 0;//hızlı gidilmiyorsa ses duyulmasın
        } else {
            d1 = 0.1f + 0.05f * rtd;
        }
        retarSesi.volume = Mathf.MoveTowards(retarSesi.volume, qq.sesSev*d1,0.05f);
        // Once the shared level is below 1, the local level decays 10% per step; from 1 it passes
        // 0.04 after 31 steps, and the sound is then stopped and zeroed.
        if (qq.rtd < 1) {
            rtd *= 0.9f;
        }
        if (rtd < 0.04) {
            rtd = 0;
            retarSesi.pitch = 0;
            retarSesi.volume = 0;
            retarSesi.Stop();
        }
    }
    
    /// <summary>
    /// frenKuv is 0 or 1, so the brake torque only stops free rolling. Motor torque is ±0.1 and
    /// only keeps the colliders awake; real traction is added as force in TekerDikeyiDondurCekis.
    /// </summary>
    void frenUygula() {
        for (int i = 0; i < wcolSayisi; i++) {
            WelCol[i].brakeTorque = frenKuv;
            if (qq.elFreni) {
                WelCol[i].motorTorque = 0;
            } else if (mutHz < 1) {
                // Below 1 km/h the tiny torque follows the pedal, otherwise the selected
                // direction.
                WelCol[i].motorTorque = qq.gaz * 0.1f;
            } else {
                WelCol[i].motorTorque = qq.vitesYonu * 0.1f;
            }
        }
    }

    /// <summary>
    /// Roll angle is read between -180 and 180 degrees.
    /// </summary>
    void DevrilDogrul()
    {
        aciZ = Mathf.DeltaAngle(0, transform.eulerAngles.z);//Devrilmenin bulunması
        int aciZi = (int)Mathf.Abs(aciZ);
        // Past 50 degrees the truck counts as rolled over and the engine enters the stop state.
        if (aciZi > 50 && devrildi < 2) {
            devrildi = 2;
            qq.start = 4;
        }
        // Back under 24 degrees the counter collapses as devrildi * 0.6 - 1: from 2 that gives
        // 0.2, which snaps to 0.
        if (devrildi > 0 && aciZi < 24) {
            devrildi *= 0.6f;
            devrildi--;
            if (devrildi < 1) {
                devrildi = 0;
            }
        }
        // While rolled over, the counter climbs to at most 2000. After 200 steps, about 4 seconds,
        // a roll-opposing torque that grows with the angle and the counter rights the truck, and
        // all drive and brakes stay off.
        if (devrildi > 1) {
            if (devrildi < 2000) {
                devrildi ++;
            }
            if (aciZi > 24 && devrildi > 200) {
                rbd.AddTorque(transform.forward * -3 * aciZ * devrildi);
            }
            kuvvetFak = 0;
            motorKuvveti = 0;
            frenKuv = 0;
            qq.gaz = 0;
            frenUygula();
        }
    }

    /// <summary>
    /// Places each wheel mesh on the ground below its pivot, applies the drive force at each
    /// grounded pivot, spins the meshes, and measures the road slope from wheels 0 and 2.
    /// </summary>
    void TekerDikeyiDondurCekis() {
        Vector3 v0 = Vector3.zero;
        Vector3 v2 = Vector3.zero;
        float hklHkt = 0;
        // Wheel speed in m/s that the engine alone would give at the current revs and throttle.
        hspHiz = mDev * gazz * vhz / 3.6f;
        // Clears a NaN force before it is applied to the Rigidbody.
        if (float.IsNaN(motorKuvveti)) {
            motorKuvveti = 0;
        }

        RaycastHit raycastHit = new RaycastHit();
        for (int i = 0; i < TekerSayisi; i++) {
            // The ray is 1.6 * yayBoy + radius long, which is 0.256 + radius once yayBoy is 0.16.
            if (Physics.Raycast(WelPiv[i].position, -tUp, out raycastHit, 1.6f * yayBoy + radius)) {
                // The mesh sinks by how far the ground is beyond one radius, so the tyre rests on
                // the hit point.
                hklHkt = raycastHit.distance - radius;//tekerlerin dikey konumunu ayarlar
                d1 = 100;
                // 100 marks the wheel to spin at body speed. Rear wheels instead spin at engine
                // speed when the engine speed outruns the truck under strong force below 3 km/h,
                // which shows wheelspin.
                if (i > 1 && !duur && Mathf.Abs(hspHiz * 2.6f) > mutHz && Mathf.Abs(motorKuvveti) > 2000 && mutHz < 3) {
                    d1 = hspHiz;
                }
                // Drive is added once per grounded wheel, so the total push scales with the number
                // of wheels on the ground.
                rbd.AddForceAtPosition(transform.forward * motorKuvveti, WelPiv[i].position);
                if (i == 0) {
                    v0 = raycastHit.point;
                }
                if (i == 2) {
                    v2 = raycastHit.point;
                }
            } else {
                // In the air the mesh drops to full travel. Front wheels slow toward 0, while rear
                // wheels under force spin at engine speed.
                hklHkt = 1.6f * yayBoy;
                d1 = 0;
                if (i > 1 && Mathf.Abs(motorKuvveti) > 1) {
                    d1 = hspHiz;
                }
            }
            MesTrs[i].localPosition = WelPiv[i].localPosition + Vector3.up * -hklHkt;
            // Body-speed wheels follow at 30% per step, free or spinning wheels at 10%.
            if (d1 == 100) {
                tekHz[i] = Mathf.Lerp(tekHz[i], rbHizi, 0.3f);
            } else {
                tekHz[i] = Mathf.Lerp(tekHz[i], d1, 0.1f);
            }
            // Rotation per step grows with speed and shrinks with a larger radius.
            Mesh[i].Rotate(tekHz[i] * (1.15f / radius), 0, 0);
        }
        // Only with a trailer, a downward force of 1000 per km/h is applied one unit ahead of the
        // truck's origin; 80 km/h gives 80000.
        d1 = 200 * mutHz;
        if (dorseDr > 0) {
            d1 *= 5;
        }
        kypYayBoyu = 0;
        if (dorseDr > 0) {
            rbd.AddForceAtPosition(tUp * -d1, transform.position + transform.forward);
        }
        // A zero vector here means that wheel's ray missed, and the slope keeps its old value.
        if (v0 == Vector3.zero) {
            return;
        }
        if (v2 == Vector3.zero) {
            return;
        }
        // The slope angle is the height difference over the distance between the two ground
        // points, positive when the front is higher. egmR moves at most 0.06 rad per step and egim
        // at most 0.4 degrees per step.
        d1 = Mathf.Asin((v0.y - v2.y) / Vector3.Distance(v0, v2));
        egmR = Mathf.MoveTowards(egmR, d1, 0.06f);
        egim = Mathf.MoveTowards(egim, d1 * Mathf.Rad2Deg, 0.4f);//Eğim bilgisi derece cinsinde alındı
    }

    void Cekis(int i) {
    }

    /// <summary>
    /// Positive input turns right, so the right wheel is the inner one at 40 degrees times the
    /// input. The outer wheel satisfies cot(outer) = cot(inner) + oran; input 0.5 and oran 0.5 give
    /// 20 and about 17.1 degrees.
    /// </summary>
    void DireksiyonAcilariniBulUygula() {
        if (drksyn > 0) {
            if (duzGit < 2) {
                duzGit = 0;
            }
            // Any steering input cancels the heading hold unless the post-collision block (duzGit
            // 2) is active.
            steerR = 40 * drksyn;
            steerL = Mathf.Rad2Deg * Mathf.Atan(1f / (Mathf.Tan((90 - steerR) * Mathf.Deg2Rad) + oran));
        } else if (drksyn < 0) {
            if(duzGit < 2) {
                duzGit = 0;
            }
            steerL = 40 * drksyn;
            steerR = -Mathf.Rad2Deg * Mathf.Atan(1f / (Mathf.Tan((90 + steerL) * Mathf.Deg2Rad) + oran));
        } else {
            // Released steering returns 20% per step. Above 16 km/h going forward with the wheels
            // nearly straight, the current yaw is stored and the heading hold starts.
            steerR *= 0.8f;
            steerL *= 0.8f;
            if (duzGit == 0 && qq.vitesYonu > 0 && mutHz > 16 && Mathf.Abs(steerR + steerL) < 0.2f) {
                duzGit = 1;
                sonAci = transform.eulerAngles.y;
            }
        }
        //geri vitesinde otomatik düz gitme kapalı
        if (qq.vitesYonu < 0) {
            duzGit = 0;
        }

        // The steering wheel model turns 5 times the summed wheel angle in the opposite direction,
        // eased 50% per step.
        drkAci = Mathf.LerpUnclamped(drkAci, -5 * (steerR + steerL), 0.5f);
        direks.localEulerAngles = new Vector3(direks.localEulerAngles.x, direks.localEulerAngles.y, drkAci);
        if (duzGit == 1) {
            // The hold steers both front wheels against the yaw drift from the stored heading, at
            // 10% per step.
            steerR = Mathf.Lerp(steerR, -Mathf.DeltaAngle(sonAci, transform.eulerAngles.y), 0.1f);
            steerL = steerR;
        }

        AksDirAcisi();
    }

    /// <summary>
    /// Steering angles reach only the front colliders and meshes, 0 left and 1 right.
    /// </summary>
    void AksDirAcisi() {
        WelCol[0].steerAngle = steerL;
        MesTrs[0].localEulerAngles = Vector3.up * steerL;
        WelCol[1].steerAngle = steerR;
        MesTrs[1].localEulerAngles = Vector3.up * steerR;
    }

    void GostergeleriGuncelle() {
        hizG.localEulerAngles = Vector3.forward * mutHz * hizKatsayi;

        // The rev needle value is 700 + 3600 * revs. It follows faster off the gas (6% per step)
        // than at full throttle (2%).
        mDevGos = Mathf.Lerp(mDevGos, (700 + mDev * 3600) * devirKatsayi, 0.04f * (1f - gazz) + 0.02f);
        devirG.localEulerAngles = Vector3.forward * mDevGos;
        yakitG.localEulerAngles = Vector3.forward * qq.yakit * yakitKatsayi;
    }

    /// <summary>
    /// Created once on activation, with no connected body. autoConfigureConnectedAnchor is switched
    /// off because DorseTut sets the anchors itself.
    /// </summary>
    void DorseBaglantısıEkle() {
        cj = gameObject.AddComponent<ConfigurableJoint>();
        cj.autoConfigureConnectedAnchor = false;
    }

    /// <summary>
    /// Couples the trailer named "Dorse" + qq.drsId. For id 110 the counter starts at 16, so
    /// FixedUpdate aligns the truck to the trailer for 15 steps; other ids start at 1.
    /// </summary>
    public void DorseTut() {
        dorseDr = 1;
        if (qq.drsId == 110) {
            qq.gorNo = 0;
            dorseDr = 16;
        } else {
            qq.gorNo = 108;
        }
        // Moves the coupling marker 1000 units up.
        qq.dorBagPos = Vector3.up * 1000;
        // Recomputes power, top speed and the fuel factor with the load mass.
        maxHzHesapla(qq.yukKg);
        Transform don = GameObject.Find("Dorse" + qq.drsId).transform;
        // The new tag and name make later collisions with the trailer count as car hits, and the
        // name is what DorseBirak and DorseDestroy rely on through the joint.
        don.tag = "Cars";
        don.name = "DorseYuk";
        don.parent = null;
        don.GetComponent<DorseYapilandirIslet>().dorseDr = 16;
        // The support leg is folded and its collider turned off so it cannot catch the ground.
        Transform donA = don.GetChild(0).Find("Ayak").transform;
        donA.localEulerAngles = new Vector3(0, 90, 80);
        donA.GetComponent<BoxCollider>().enabled = false;
        // The trailer is turned to the truck's rotation while it is connected and the limits are
        // set, then restored, so the joint is configured with both bodies aligned.
        Vector3 fEl = don.eulerAngles;
        don.eulerAngles = transform.eulerAngles;
        cj.connectedBody = don.GetComponent<Rigidbody>();
        cj.xMotion = ConfigurableJointMotion.Locked;
        cj.yMotion = ConfigurableJointMotion.Locked;
        cj.zMotion = ConfigurableJointMotion.Locked;
        cj.angularXMotion = ConfigurableJointMotion.Limited;
        cj.angularYMotion = ConfigurableJointMotion.Limited;
        cj.angularZMotion = ConfigurableJointMotion.Limited;
        SoftJointLimit SJL;
        SJL = new SoftJointLimit();
        SJL.limit = 11;
        cj.highAngularXLimit = SJL;
        // Trailer pitch is held to ±11 degrees, yaw to 100 degrees and roll to 2 degrees.
        SJL.limit = -11;
        cj.lowAngularXLimit = SJL;
        SJL.limit = 100;
        cj.angularYLimit = SJL;
        SJL.limit = 2;
        cj.angularZLimit = SJL;

        don.eulerAngles = fEl;
        qq.dorBoyu = don.GetComponentInChildren<DorseNitelikleri>().dorseBoyu;
        // The kingpin lies half the trailer length minus kingMesafesi from the trailer's centre;
        // 13.6 and 1.2 give 5.6. The truck's anchor is 0.7 * aks behind its origin.
        d1 = 0.5f * qq.dorBoyu - kNit.kingMesafesi;
        cj.connectedAnchor = new Vector3(0, -0.1f, d1);
        cj.anchor = new Vector3(0, 0, -0.7f * kNit.aks);
    }

    /// <summary>
    /// Delivers the trailer. The truck goes back to unloaded figures, and the trailer is renamed,
    /// untagged, made kinematic, gets its leg back, and is detached before it is moved into the
    /// Slots hierarchy.
    /// </summary>
    public void DorseBirak() {
        dorseDr = 0;
        qq.gorNo = 0;
        qq.dorBagPos = Vector3.up * 1000;
        maxHzHesapla(0);
        Transform don = cj.connectedBody.transform;

        don.name = "DorseTes";
        don.tag = "Untagged";
        don.GetComponent<Rigidbody>().isKinematic = true;
        don.GetComponent<DorseYapilandirIslet>().dorseDr = 0;

        Transform donA = don.GetChild(0).Find("Ayak").transform;
        donA.GetComponent<BoxCollider>().enabled = true;
        donA.localEulerAngles = new Vector3(0, 90, 0);
        jointBosalt();
        don.SetParent(GameObject.Find("Slots").transform);
        // The trailer takes the delivery slot's local rotation, and its local position becomes the
        // slot's plus 0.16 up.
        donA = GameObject.Find("TeslimSlotu").transform;
        don.localPosition = don.localPosition + Vector3.up * 1000;
        don.localEulerAngles = donA.localEulerAngles;
        don.localPosition = donA.localPosition + Vector3.up * 0.16f;
    }

    /// <summary>
    /// Destroy runs at the end of the frame, so the joint can still be released in the same call.
    /// </summary>
    public void DorseDestroy() {
        dorseDr = 0;
        qq.gorNo = 0;
        maxHzHesapla(0);
        Destroy(cj.connectedBody.gameObject);
        jointBosalt();
    }

    /// <summary>
    /// Clears the body and frees all six axes, so the joint stays on the truck ready for the next
    /// trailer.
    /// </summary>
    void jointBosalt() {
        cj.connectedBody = null;
        cj.xMotion = ConfigurableJointMotion.Free;
        cj.yMotion = ConfigurableJointMotion.Free;
        cj.zMotion = ConfigurableJointMotion.Free;
        cj.angularXMotion = ConfigurableJointMotion.Free;
        cj.angularYMotion = ConfigurableJointMotion.Free;
        cj.angularZMotion = ConfigurableJointMotion.Free;
    }

    /// <summary>
    /// Adds every AudioSource to the truck. Only the engine has spatialBlend 1 (3D); the others are
    /// 2D.
    /// </summary>
    void sesleriYukle() {
        //Ana motor sesi
        motorSesi = gameObject.AddComponent<AudioSource>();
        // The engine clip and its pitch range depend on kNit.sesClipNo.
        SesOnYukle(motorSesi, true, 1);
        motorSesleri(kNit.sesClipNo);
        //mars sesi
        marsSesi = gameObject.AddComponent<AudioSource>();
        SesOnYukle(marsSesi, false, 0);
        marsSesi.clip = Resources.Load("Sesler/mars2") as AudioClip;
        //retarder sesi
        retarSesi = gameObject.AddComponent<AudioSource>();
        SesOnYukle(retarSesi, true, 0);
        // The retarder clip is cut 1.5 times louder and starts silent at pitch 0 until
        // retarderAktif raises it.
        retarSesi.clip = sesBolumuYukle("retarder", 0.391f, 0.461f, 1.5f);
        retarSesi.pitch = 0;
        retarSesi.volume = 0;
        //Fren sesleri
        elFreniCekSesi = gameObject.AddComponent<AudioSource>();
        SesOnYukle(elFreniCekSesi, false, 0);
        elFreniCekSesi.clip = sesBolumuYukle("fren3", 0, 10, 1);
        elFreniCekSesi.volume = 1;
        elFreniCekSesi.pitch = 1.4f;
        elFreniBirakSesi = gameObject.AddComponent<AudioSource>();
        SesOnYukle(elFreniBirakSesi, false, 0);
        elFreniBirakSesi.clip = sesBolumuYukle("fren2", 0, 0.78f, 1);
        elFreniBirakSesi.volume = 0.2f;
        elFreniBirakSesi.pitch = 2;
        frenSesi = gameObject.AddComponent<AudioSource>();
        SesOnYukle(frenSesi, false, 0);
        frenSesi.clip = sesBolumuYukle("fren4", 0, 10, 1);
        frenSesi.volume = 1.2f;//dorseli çekiş sırasındaki fren sesinin belirginleşmesi için
        frenSesi.pitch = 1;
        KornaSesiYukle();
        rtdKdmSesi = gameObject.AddComponent<AudioSource>();
        SesOnYukle(rtdKdmSesi, false, 0);
        rtdKdmSesi.clip = Resources.Load("Sesler/sinyalTok") as AudioClip;
        rtdKdmSesi.volume = 1.6f;
        sinyalA = gameObject.AddComponent<AudioSource>();
        SesOnYukle(sinyalA, false, 0);
        sinyalA.clip = Resources.Load("Sesler/sinyalTik") as AudioClip;
        sinyalA.volume = 0.6f;
        sinyalB = gameObject.AddComponent<AudioSource>();
        SesOnYukle(sinyalB, false, 0);
        sinyalB.clip = Resources.Load("Sesler/sinyalTok") as AudioClip;
        sinyalB.volume = 0.6f;

    }

    /// <summary>
    /// Shared settings for every source; loop and spatialBlend are the only values that differ.
    /// </summary>
    void SesOnYukle(AudioSource ses, bool lp, float sb) {
        ses.loop = lp;
        ses.spatialBlend = sb;
        ses.playOnAwake = false;
        ses.rolloffMode = AudioRolloffMode.Logarithmic;
        ses.spread = 180;
        ses.minDistance = 10;
        ses.maxDistance = 100;
        ses.pitch = 1;
        ses.volume = 1;
    }

    /// <summary>
    /// Three sources make a horn: A plays the onset once, B loops the middle, and C plays the tail
    /// on release.
    /// </summary>
    void KornaSesiYukle() {
        korSesA = gameObject.AddComponent<AudioSource>();
        SesOnYukle(korSesA, false, 0);
        korSesB = gameObject.AddComponent<AudioSource>();
        SesOnYukle(korSesB, true, 0);
        korSesC = gameObject.AddComponent<AudioSource>();
        SesOnYukle(korSesC, false, 0);
        KornaSesiSec(PlayerPrefs.GetInt("Aksesuarkorna"));
    }

    /// <summary>
    /// B is scheduled after kDelay, which equals the length of A's segment, so the loop begins
    /// where the onset ends.
    /// </summary>
    void kornaStart() {
        korna = true;
        korSesA.Play();
        Invoke("ortaSes", kDelay);
    }
    void kornaStop() {
        korna = false;
        CancelInvoke("ortaSes");
        // The tail plays only if the onset has already finished; a quick tap just stops A.
        if (!korSesA.isPlaying) {
            korSesC.Play();
        }
        if (korSesA.isPlaying) {
            korSesA.Stop();
        }
        if (korSesB.isPlaying) {
            korSesB.Stop();
        }
    }

    void ortaSes() {
        korSesB.Play();
    }

    public void KornaSesiSet(int kn) {
        // Clearing aktif makes FixedUpdate return early until aktif is set again.
        aktif = false;

        if (korna) {
            kornaStop();
        }

        KornaSesiSec(kn);
        kornaStart();
        CancelInvoke("kornaStop");//mini kornalar için önemli
        // The preview horn stops itself after 0.7 seconds.
        Invoke("kornaStop", 0.7f);
    }
    public void KornaSesiSec(int n) {
        // The sources exist only after sesleriYukle, so before that the choice is ignored. Values
        // outside 0–4 leave the current clips.
        if (!korSesA) {
            return;
        }
        if (n == 0) {
            kornaYukle(0, 2, 0, 0.02f, 0.08f, 2.1665f, 10, 0.01f);
        }
        if (n == 1) {
            kornaYukle(1, 2, 0, 0.1f, 0.24f, 1.61314f, 10, 0.2f);
        }
        if (n == 2) {
            kornaYukle(6, 1, 0, 0.33f, 0.329f, 0.0577f, 10, 0.46f);
        }
        if (n == 3) {
            kornaYukle(3, 2, 0, 0.1f, 0.42792f, 0.42857f, 10, 0.2f);
        }
        if (n == 4) {
            kornaYukle(10, 1, 0, 0.02f, 0, 10, 10, 0.01f);
        }
    }

    void kornaYukle(int no, int pit, float s1, float t1, float s2, float t2, float s3, float t3) {
        // Each segment is given as start s and length t in seconds. t1 doubles as the delay before
        // the loop starts.
        kDelay = t1;
        string nm = "korna" + no;
        // The old clips were made by AudioClip.Create in sesBolumuYukle, so they are destroyed
        // before being replaced.
        Destroy(korSesA.clip); Destroy(korSesB.clip); Destroy(korSesC.clip);
        korSesA.clip = sesBolumuYukle(nm, s1, t1, 1);
        korSesB.clip = sesBolumuYukle(nm, s2, t2, 1);
        korSesC.clip = sesBolumuYukle(nm, s3, t3, 1);
        korSesA.pitch = pit;
        korSesB.pitch = pit;
        korSesC.pitch = pit;
    }

    /// <summary>
    /// Values outside 1–9 set no clip. Pitch and volume start at 0, so the engine stays silent
    /// until devirSesDuman raises them.
    /// </summary>
    void motorSesleri(int cn) {
        if (cn == 1) {
            pitchMinMax(0.5f, 0.9f);
            motorSesi.clip = sesBolumuYukle("motor2", 0.04f, 0.146f, 1);
        } else if (cn == 2) {
            pitchMinMax(0.56f, 0.89f);
            motorSesi.clip = sesBolumuYukle("motor2", 2.018556f, 0.13814f, 1);
        } else if (cn == 3) {
            pitchMinMax(0.5f, 0.7f);
            motorSesi.clip = sesBolumuYukle("motor2", 1.38f, 0.1f, 1);
        }else if (cn == 4) {
            pitchMinMax(0.4f, 0.8f);
            motorSesi.clip = sesBolumuYukle("motor2", 2.585557f, 0.13314f, 1);
        } else if (cn == 5) {
            pitchMinMax(0.5f, 0.9f);
            motorSesi.clip = sesBolumuYukle("motor2", 0.04f, 0.129f, 1);
        } else if (cn == 6) {
            pitchMinMax(0.4f, 1f);
            motorSesi.clip = sesBolumuYukle("motor2", 0.08100002f, 0.115f, 1);
        } else if (cn == 7) {
            pitchMinMax(0.37f, 0.31f);
            motorSesi.clip = sesBolumuYukle("motor1", 1.652012f, 0.08600012f, 1);
        } else if (cn == 8) {
            pitchMinMax(0.32f, 0.52f);
            motorSesi.clip = sesBolumuYukle("motor1", 1.411434f, 0.08499997f, 1);
        } else if (cn == 9) {
            pitchMinMax(0.48f, 1f);
            motorSesi.clip = sesBolumuYukle("motor3", 0.145f, 0.08800005f, 2.4f);
        }
        motorSesi.volume = 0;
        motorSesi.pitch = 0;
    }
    void pitchMinMax(float min, float max) {
        pitMin = min;
        pitMax = max;
    }

    /// <summary>
    /// Returns a new mono clip holding `sure` seconds from `baslangic`, scaled by vol. It also
    /// stores the source length in fulTime.
    /// </summary>
    AudioClip sesBolumuYukle(string nm, float baslangic, float sure, float vol) {
        AudioClip org = Resources.Load("Sesler/" + nm) as AudioClip;
        fulTime = org.length;
        // A segment running past the end is shortened. The start is then kept at least 0.1 s
        // before the end, and the length between 0.04 s and what remains: a start of 10 in a 3 s
        // clip becomes 2.9 with length 0.04.
        if (baslangic + sure > fulTime) {
            sure = fulTime - baslangic;
        }
        baslangic = Mathf.Clamp(baslangic, 0, fulTime - 0.1f);
        sure = Mathf.Clamp(sure, 0.04f, fulTime - baslangic);
        int hz = org.frequency;
        // The sample count is frequency times seconds; 44100 Hz and 0.146 s give 6438 samples.
        int bitis = (int)(hz * sure);
        float[] sampleData = new float[bitis];
        org.GetData(sampleData, (int)(hz * baslangic));
        if (vol != 1) {
            for (int i = 0; i < bitis; i++) {
                sampleData[i] = sampleData[i] * vol;
            }
        }
        // The new clip is always created with one channel at the source frequency.
        AudioClip sesP = AudioClip.Create("SesParcasi", bitis, 1, hz, false);
        sesP.SetData(sampleData, 0);
        return sesP;
    }

    public void elFrenCekSesi() {
        elFreniCekSesi.Play();
    }

    public void elFrenBirakSesi() {
        elFreniBirakSesi.Play();
    }

    public void sinyalSesiVer(int n) {
        if (n == 1) {
            sinyalA.Play();
        } else {
            sinyalB.Play();
        }
    }

    /// <summary>
    /// Tuning keys. 1 and 2 change the step size ayrTim by 0.001 within 0.001–0.01, 3 sets it to
    /// 0.0001, and holding Shift multiplies each move by 10.
    /// </summary>
    void gelistirici() {
        if (Input.GetKeyDown(KeyCode.Alpha1) && ayrTim > 0.001f) {
            ayrTim -= 0.001f;
        }
        if (Input.GetKeyDown(KeyCode.Alpha2) && ayrTim < 0.01f) {
            ayrTim += 0.001f;
        }
        if (Input.GetKeyDown(KeyCode.Alpha3)) {
            ayrTim = 0.0001f;
        }
        d1 = 1;
        if (Input.GetKey(KeyCode.LeftShift)) {
            d1 = 10;
        }
        //Oyun içi ses parçası düzeni(sınamalı)
        if (Input.GetKeyDown("a")) {
            sesBolumuAl(-d1, 0);
        }
        if (Input.GetKeyDown("d")) {
            sesBolumuAl(d1, 0);
        }
        if (Input.GetKeyDown("q")) {
            sesBolumuAl(0, -d1);
        }
        if (Input.GetKeyDown("e")) {
            sesBolumuAl(0, d1);
        }
        if (Input.GetKeyDown("h")) {
            startZam += sesSuresi;
        }
        if (Input.GetKeyDown("m")) {
        }
        // r raises the retarder level by one up to 5, f switches it off; both apply the level at
        // once.
        if (Input.GetKeyDown("r")) {
            qq.rtd++;
            if(qq.rtd>5) {
                qq.rtd = 5;
            }
                retarderSet();
        }
        if (Input.GetKeyDown("f")) {
            qq.rtd = 0;
            retarderSet();
        }
        if (Input.GetKeyDown("c")) {
            string s = "pitMin =" + pitMin + "f;" +
                "\npitMax =" + pitMax + "f;\nmotorSesi.clip = sesBolumuYukle(\"motor1\"," + startZam + "f," + sesSuresi + "f,1);\n";
        }
        // k presses and releases the horn through the same prsGor slot the player input uses.
        if (Input.GetKeyDown("k")) {
            qq.prsGor[5] = 1;
        }
        if (Input.GetKeyUp("k")) {
            qq.prsGor[5] = 2;
        }
    }

    void seslerOptimize() {//Kullanılmamakta
        sesno++;
        if (sesno > 27) {
            sesno = 1;
        }
    }

    /// <summary>
    /// a/d move the segment start and q/e change its length, each by one step. The result is heard
    /// through horn 9: A plays from 0 up to the start, B loops the selected segment, and C plays
    /// from the segment end for up to 10 seconds.
    /// </summary>
    void sesBolumuAl(float st, float tm) {
        startZam = Mathf.Clamp(startZam + st * ayrTim, 0, 100);
        sesSuresi = Mathf.Clamp(sesSuresi + tm * ayrTim, 0.0001f, 100);
        kornaYukle(9, 1, 0, startZam, startZam, sesSuresi, startZam + sesSuresi, 10);
    }

    /// <summary>
    /// Each call moves the wave's radians per sample by 0.0004 * f, within 0.02–0.04, and
    /// overwrites the engine clip with a cosine of that rate.
    /// </summary>
    void sesYarat(int f) {
        frekans += 0.0004f * f;
        frekans = Mathf.Clamp(frekans, 0.02f, 0.04f);
        float[] samples = new float[motorSesi.clip.samples];
        int bitis = samples.Length;
        for (int i = 0; i < bitis; i++) {
            samples[i] = Mathf.Cos(i * frekans) * 5;
        }
        motorSesi.clip.SetData(samples, 0);
    }

    /// <summary>
    /// Copies the samples between start and stop seconds into a new mono clip, without any bounds
    /// clamping or gain.
    /// </summary>
    AudioClip MakeSubclip(AudioClip clip, float start, float stop) {
        int frequency = clip.frequency;
        int bitis = (int)(frequency * (stop - start));
        AudioClip newclip = AudioClip.Create("SesParcası", bitis, 1, frequency, false);
        float[] data = new float[bitis];
        clip.GetData(data, (int)(frequency * start));
        newclip.SetData(data, 0);
        return newclip;
    }

    void OnGUIi() {
        if (qq.ekrNo == 12) {
            return;
        }
        string ua;
        string ub;
    }
}
