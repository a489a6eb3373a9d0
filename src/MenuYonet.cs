/*
 * Builds and drives the game's on-screen menus from one MonoBehaviour, with the build index of the
 * active scene choosing the path. In scene 0, Start builds the entry and message menus, and
 * FixedUpdate runs only level0Gorevler. In scene 1, Start first collects components and scene
 * objects and reads saved and navigation data, then builds the map, driving, gallery, settings and
 * custom menus, and finally the message menu. After that, Update and FixedUpdate hand each frame
 * to the helper that fits the qq component's flags, with qq.ekrNo choosing between the driving and
 * the map/menu paths. Every builder reads the shared obj field right after each resimEkle,
 * buttonEkle or textEkle call and treats it as the element just created, so those calls and their
 * objPos and rename lines must stay paired and in order.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using Firebase;
using Firebase.Analytics;

public partial class MenuYonet : MonoBehaviour 
{
	[Header("Menu")]
	public Transform pannel, immage, ressim, textt, butClc, inputFi, slider, mirror, golge;
	public Texture2D[] res, ico;
	public Sprite[] spr;


	Transform Cekici, cusCekici, cusPref, obj, canvas, kto, klavuz, jointOku, tesSlotu, slots, ayna1, ayna2, ayna3;
	Transform mnHarita, mnMesaj, mnOyun, mnGaleri, mnYukYol, mnCustom, mnAyarlar, cusUst;
	Transform yukSecBut, vitesBut, vitesBut2, haritaMnBut, cekiciYonu;
	Transform cusKapaBut, customAlBut, msjKapaBut, onayBut, yukKonBut, calistirBut, elFreniBut, yakitAlBut, gazBut, frenBut, retarBut, retGorseli, yukMenuBut;
	Transform gidilenYol, yakitDurumu, hasarDurumu;
	Text metinA, metinB, metinC, cusText, saat, rakim, rtdText;
	Text yukTx1, yukTx2, yukTx3, yukTx4, yukTx5, yukTx6, yukTx7, hizTx;

	Transform farBut, dortluBut, sagSinBut, solSinBut;
	Transform farCekici, kabinLambasiCekici, anaryaCekici, sagSinCekici, solSinCekici;
	Transform farDorse, anaryaDorse, sagSinDorse, solSinDorse;

	Vector3 v3, isPos;

	int visit, kazanc, yukNo, istNo, ytsNo, renkNo, videoSebebi, tnt, memorYerNo;
	int isYolNo, isNokNo, isYolLen, mevArcDegeri;
	string yukAdi, yuklemeYeri, teslimYerim;
	int yukMesKm, yukTon, arFiyati, yakDeposu, navlun, alternatif, trafikYog, geceGunduz;
	int level, sycMs, msjNo, sinyal, aynMod, dirTipi, yukMnKon, ilkYuk, aynaModu, farModu, gorusMsf, istGoster;
	float msjOlcek, damp, downY;

	float ekrKatSay;
	int yan, rtdCur;
	float ff;
	int nnn, memori;

	int dorSys, drsTipId;
	int slotNo, slotSys, cusNo, cusFiyati;
	int[] dorseler, yukSlotlari, tesYeri, galCekNo;
	Vector2 yerPos, tesPos;

	float alinanLt, brFiyat;
	bool pompa, dusukHiz, sinStop, yukSahasi, ikazYapildi, ilkReklamGosterildi;
	private InputField inputField;
	float msf, aHizi, topMt;
	bool manuel;

	float t1;
	int t2, t3;
	private int oyunIsmi = 1;

	//navigasyon
	public station[] stationList;

	/// <summary>
	/// Starting value of 500, which is the only value this file gives it.
	/// </summary>
	float maxAci = 500;
	string yayAciklama = string.Empty, str, nviStr;
	/// <summary>
	/// Unity rich-text opening colour tag, kept so that other strings can be wrapped in it.
	/// </summary>
	string col1 = "<color=#cccc00>";

	Transform cekiciYeri, hedefSehir, koseNavigas, koseNaviBut, haritaOku, kavNaviOku, videoBut, naviKlv, sesKont, dirKont;
	float nvZoomA, nvZoomB, nvAci, mapH, whOrani, olcek;
	Vector2 revize;
	int[] rotaUcuNo, rotaUcuMs, rotaKavsaklari, naviYolNo, naviKavNo;
	int rotaKav, rtSec, gelKavNo, merKavNo;
	bool istasyonaDondur;
	Vector2 donNokta, tcA, tcB;
	int[] mevcutKav;
	int mki, dill;
	qq qq;
	Harita map;
	mapManager mapMan;
	AraclariYap AracYap;
	GameTimeController timeMan;
	AraciYapilandirIslet arcIslet;
	AdmobController admobObj;
	CustomPartsController cusCont;
	AnalyticsController analyticsObj;

	Vector2 tp;
	Rect dirAlan;
	bool dirBegin;
	int dirTcId;
	float dirAci, dirTmpDeg, dirHas;

	int yaylan;
	float posY, hizY, yayBoyu;
	Vector3 prfPos;
    int ilceN;
	float[] ilceX, ilceZ;
	string[] ilceler;
	float mesafe;
    
	void Start ()
	{
		// qq must be fetched first, because the scene-1 branch below writes qq.vitesYonu,
		// qq.camTac and qq.ekrNo, and Update and FixedUpdate read it on every frame.
		qq = GetComponent<qq>();
		canvas = GameObject.Find("Canvas").transform;
		level = SceneManager.GetActiveScene().buildIndex;
		// yan = 540 is the shared horizontal offset for edge buttons; the menus place controls at
		// ±yan and ±yan/2, for example -540, -270, 0, 270 and 540 along the bottom bar of the big
		// map.
		nviStr = "000"; yan = 540;
		ekranKatsayisi();
		// dill must be read before any menu is built, because dilTanimla and the language button
		// image index (71+dill) both depend on it.
		dill = oku(9);
		ilkReklamGosterildi = false;
		
		// Only build indexes 0 and 1 build menus here; FixedUpdate sends every index other than 1
		// to level0Gorevler.
		if (level == 0)
		{
			GirisMenusuOlustur();
			MesajMenuOlustur();
		}
		if (level == 1)
		{
			kto = GameObject.Find("KTObjesi").transform;
			
			AracYap = GetComponent<AraclariYap>();
			admobObj = GameObject.Find("AdmobObject").GetComponent<AdmobController>();
			analyticsObj = GameObject.Find("AnalyticsObject").GetComponent<AnalyticsController>();
			msf = 10f;
			qq.vitesYonu = 1; qq.camTac = false;
			dusukHiz = true; aynaModu = 1; farModu = 0;
			// The map height of 640 drives both the big map's width (640 × 2.22 = 1420.8) and
			// olcek (640 × 0.00001172 ≈ 0.0075).
			nvZoomB = 0.6f; mapH = 640f; whOrani = 2.22f; olcek = mapH*0.00001172f;
			revize = new Vector2(0.0f, -31f);
			memorYerNo = -1;
			brFiyat = 6.4f;
			// ekrNo starts at 10, which is below 12, so FixedUpdate begins on the map/menu path
			// (haritaMenude) and not on the driving path.
			qq.ekrNo = 10;
			// The screen stays on while driving.
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			
			// Stations, saved records, navigation and touch areas are set up before the menus are
			// built, because builders such as BuyukHaritaMenusuOlustur read state like yukNo while
			// they lay out the UI.
			loadStations();
			kayitlariOku();
			navigasyonIlklendir();
			tcAlanlariSet();
			
			BuyukHaritaMenusuOlustur();
			OyunMenusuOlustur();
			GaleriMenusuOlustur();
			ayarlarMenusuOlustur();
			CustomMenusuOlustur();

			MesajMenuOlustur();
		}
	}

	void Update ()
	{
		if (level == 1)
		{
			// On phones, steering comes from touch input through dirTouchileKontrol; otherwise
			// gelistirici handles input.
			if (qq.telefon){dirTouchileKontrol();}
			else{gelistirici();}
			frameSay();
			
			// Each station marker update runs only while its counter is positive, so both cost
			// nothing once their counters are zero.
			if (ilkYuk > 0){istasyonuGoster();}
			if (istGoster > 0){teslimIstasyonuGoster();}
		}
	}

	void FixedUpdate ()
	{
		if(level == 1)
		{
			if (qq.gorNo > 0){gorevler();}
			if (msjNo > 0){msjAnimasyonu();}
			
			// ekrNo 12 is the driving screen; below 12 the map/menu logic runs, and above 12
			// neither runs, though customPrefYaylan still can.
			if (qq.ekrNo==12){oyunSahnesinde();}
			else
			{
				if (qq.ekrNo < 12){haritaMenude();}
				
				// customPrefYaylan runs only while yaylan is positive and only when not on the
				// driving screen.
				if (yaylan>0){customPrefYaylan();}
			}
		}
		else
		{level0Gorevler();}
	}

	//*****************************************************************

	void GirisMenusuOlustur()
	{
		// visit picks which background appears, rotating through three consecutive image indexes:
		// for example, visit 4 gives 108 + 4 % 3 = 109.
		visit = oku(10);
		resimEkle(canvas, 1280f, 800f, 108+visit%3);
		objPos(0, 0);
		int boy = 80;
		// Keeps the background as the parent for the entry buttons, because obj is replaced by
		// every later builder call.
		Transform buttons = obj;
		buttonEkle(buttons, boy, boy, 37, 13, string.Empty);
		objPos(500, -100);
		// On the first visit (visit < 1) the first button is created but hidden.
		if (visit < 1){obj.gameObject.SetActive(false);}
		
		//***********************************************
		
		dilTanimla();
		// The language button image follows the language index, so dill 3 uses image 74, and its
		// label comes from str, which dilTanimla has just set.
		buttonEkle(buttons, boy, boy, 71+dill, 9, str);
		objPos(500, -210); obj.name = "DilSecButonu";
		objTextSet(-160, 0, Color.white, 34, string.Empty);
		obj.GetComponentInChildren<Text>().rectTransform.sizeDelta = new Vector2(200f, 40f);
		// Right-aligning a 200-wide label placed at x -160 keeps the text ending just left of the
		// button, whatever its length.
		obj.GetComponentInChildren<Text>().alignment = TextAnchor.MiddleRight;
		
		//***********************************************
		
		if (visit > 0 && oku(1) < 1)//reklam kapatma butonu
		{
			buttonEkle(buttons, 400f, 100f, 113, 16, string.Empty);
			objPos(-360, -290); obj.name = "lanroFenBut";
			golge = obj;
			dusukHiz = true;
		}
		
		//***********************************************
		
		boy = 120;
		buttonEkle(buttons, boy, boy, 12, 10, "  ");
		objPos(0, -310); obj.name = "BaslaButonu";
		objTextSet(430, 0, Color.white, 48, string.Empty);
		obj.GetComponentInChildren<Text>().rectTransform.sizeDelta = new Vector2(600f, 70f);
	}

	void dilTanimla()
	{
		// Turkish is the default, so any dill outside 1–4 (including 0) keeps "Dil :".
		str = "Dil :";
		if (dill == 1) str = "Language :";
		if (dill == 2) str = "Língua :";
		if (dill == 3) str = "язык :";
		if (dill == 4) str = "Sprache :";
	}
	
	//******************** BÜYÜK HARİTA MENÜSÜ BAŞLANGIÇ **********************
	
	void BuyukHaritaMenusuOlustur()
	{
		resimEkle(canvas, 1800f, 1200f, 107);
		objPos(0, 80);
		mnHarita = obj;mnHarita.name = "ArkaFon";
		
		//***********************************************
		
		resimEkle(mnHarita, mapH*whOrani, mapH, 100);
		objPos(0, 0); obj.name = "BuyukHarita";
		// Enabling raycastTarget lets the big map image receive pointer events; the ClickOzel
		// component added next, with gNo 1, is the one that gets them.
		obj.GetComponent<RawImage>().raycastTarget = true;
		ClickOzel ckO = obj.gameObject.AddComponent<ClickOzel>();ckO.gNo = 1;
		
		//***********************************************
		
		Transform map = obj;
		resimEkle(map, 80f, 80f, 2); cekiciYeri = obj;renkDegis(obj, Color.white);
		resimEkle(cekiciYeri, 30f, 30f, 26); cekiciYonu = obj;
		// The destination and navigation-guide markers are parked at y 1500, outside the visible
		// map area, until something moves them.
		resimEkle(map, 26f, 26f, 2); objPos(0, 1500);renkDegis(obj, Color.red); hedefSehir = obj;
		resimEkle(map, 30f, 30f, 2); objPos(0, 1500);renkDegis(obj, Color.green);naviKlv = obj;
		textEkle(naviKlv, 0, 0, 220, 30, 20);
		
		//***********************************************
		
		buttonEkle(mnHarita, 50f, 50f, 34, 12, string.Empty);
		objPos(yan, 250);
		
		//***********************************************
		
		resimEkle(mnHarita, 1280f, 180f, 102);
		objPos(0, -385);
		Transform butonlar = obj;
		buttonEkle(butonlar, 150f, 50f, 35, 11, string.Empty);
		objPos(-yan, 0);
		
		buttonEkle(butonlar, 100f, 80f, 7, 28, string.Empty);
		obj.name = "yukCayButonu";
		// The load button is pushed off screen to y -1500 when yukNo is negative; because this is
		// decided at build time, it reflects yukNo as it stands after the save data is read in
		// Start.
		int yy = 0; if (yukNo < 0) yy = -1500;
		objPos((int)(-yan*0.5f), yy );
		
		buttonEkle(butonlar, 160f, 160f, 13, 29, "0 0 0 0 0 0");
		objPos(0, 0); obj.name = "StartButonu";
		objTextSet(0, -56, Color.white, 28, string.Empty);
		
		buttonEkle(butonlar, 100f, 80f, 39, 15, string.Empty);
		objPos((int)(yan*0.5f), 0);
		buttonEkle(butonlar, 100f, 80f, 53, 23, string.Empty);
		objPos(yan, 0);
	}
	
	//******************** OYUN MENÜSÜ BAŞLANGIÇ **********************

	void OyunMenusuOlustur()
	{
		resimEkle(canvas, 0f, 0f, 0);
		objPos(0, 0);
		mnOyun = obj;mnOyun.name = "PanelButonlar";
		
		//***********************************************
		
		yukYolMenu();
		OyunMenusu(350);
		koseNavigasMenu();
		lightMenu();
	}
	
	void OyunMenusu(int yy)
	{
		buttonEkle(mnOyun, 130f, 130f, 61, 22, string.Empty);
		// OyunMenusu(350) places this button at y 330, then steps down 100 per row: y 250 for the
		// map button, 150 for the rotated control and the ignition button, and 50 for the hand
		// brake.
		objPos(0, yy-20);
		yukMenuBut = obj;
		
		//***********************************************
		
		buttonEkle(mnOyun, 100f, 80f, 6, 111, string.Empty);
		yukSecBut = obj;
		objPos(yan, yy);
		
		buttonEkle(mnOyun, 100f, 80f, 14, 104, string.Empty);
		objPos(-yan, yy);
		
		yy -= 100;
		buttonEkle(mnOyun, 100f, 80f, 17, 21, string.Empty);
		haritaMnBut = obj;
		objPos(-yan, yy);
		buttonEkle(mnOyun, 100f, 80f, 62, 24, string.Empty);
		// The mirror-close button is built parked at y 1500, outside the visible area, and is
		// named so that it can be found later.
		objPos(-yan+110, 1500);obj.name = "AynalariKapatBut";

		//***********************************************
		
		yy -= 100;
		butPrsEkle(mnOyun, 110f, 110f, 36, 5);
		objPos(-yan, yy);
		obj.transform.localEulerAngles = Vector3.forward * -180f;
		buttonEkle(mnOyun, 80f, 80f, 68, 20, string.Empty);
		objPos(-yan+110, yy);
		calistirBut = obj;
		
		//***********************************************
		
		yy -= 100;
		buttonEkle(mnOyun, 80f, 80f, 70, 19, string.Empty);
		objPos(-yan+110, yy);
		elFreniBut = obj;
		
		//***********************************************
		
		yy = 20;
		buttonEkle(mnOyun, 80f, 70f, 76, 27, string.Empty);
		objPos(yan, yy);
		vitesBut2 = obj;
		obj.transform.localEulerAngles = Vector3.forward * -180f;
		
		resimEkle(vitesBut2, 70f, 70f, 77);
		objPos(0, 69);
		
		yy -= 138;
		buttonEkle(mnOyun, 80f, 140f, 76, 26, "vts");
		objPos(yan, yy);
		vitesBut = obj;
		
		objTextSet(0, 69, new Color(0.9f, 0.9f, 0.9f), 40, string.Empty);
		// The label stops taking raycasts so that touches pass through to the gear button under
		// it.
		obj.GetComponentInChildren<Text>().raycastTarget = false;
		obj.GetComponentInChildren<Text>().transform.localPosition = new Vector3(0, dikeyiBul(69), 0);
		
		//***********************************************
		
		butPrsEkle(mnOyun, 200f, 266f, 10, 1);
		objPos(yan, -280);
		gazBut = obj;
		
		butPrsEkle(mnOyun, 180f, 180f, 11, 2);
		objPos(yan-190, -300);
		frenBut = obj;
		
		//***********************************************

		butPrsEkle(mnOyun, 120f, 150f, 112, 7);
		objPos(400, -110);
		// The button image itself is made transparent; what is seen is the 320×320 retGorseli
		// child, with rtdText over it starting at "0".
		obj.GetComponent<RawImage>().color = Color.clear;
		retarBut = obj;
		resimEkle(retarBut, 320f, 320f, 82);
		objPos(-96, -20);
		retGorseli = obj;
		textEkle(retarBut, -96, -20, 100, 50, 40);
		rtdText = obj.GetComponent<Text>();
		rtdText.text = "0";
		
		//***********************************************
		
		butPrsEkle(mnOyun, 100f, 100f, 60, 3);
		objPos(-yan+10, 0);obj.name = "dirSola";
		obj.transform.localEulerAngles = Vector3.forward * 180f;
		
		butPrsEkle(mnOyun, 100f, 100f, 60, 4);
		objPos(-380, 0);obj.name = "dirSaga";
		
		//***********************************************
		
		vitesButonlariSet();
		// The driving menu and the load-select button are built hidden, so the map menu is what
		// shows first.
		mnOyun.gameObject.SetActive(false);
		yukSecBut.gameObject.SetActive(false);
	}
	
	void yukYolMenu()
	{
		resimEkle(mnOyun, 1300f, 120f, 102);
		objPos(0, 600);
		mnYukYol = obj;
		
		//***********************************************
		
		int _x = -430;
		resimEkle(mnYukYol, 78f, 78f, 112);
		objPos(_x, 0);
		renkDegis(obj, Color.white);
		spriteEkle(mnYukYol, 78f, 60f, 0);
		objPos(_x, 0);
		// The fuel gauge is a filled sprite laid over a white square, with the frame image 19
		// drawn on top.
		obj.GetComponent<Image>().color = new Color32(159, 76, 76, 255);
		yakitDurumu = obj;
		yakitDurumu.GetComponent<Image>().type = Image.Type.Filled;
		yakitDurumu.GetComponent<Image>().fillMethod = Image.FillMethod.Vertical;
		// With the vertical fill method, origin 1 anchors the fill at the top, while hasarDurumu
		// below keeps the default bottom origin.
		yakitDurumu.GetComponent<Image>().fillOrigin = 1;
		
		resimEkle(mnYukYol, 80f, 80f, 19);
		objPos(_x, 0);
		
		//***********************************************
		
		_x = -150;
		resimEkle(mnYukYol, 156f, 50f, 112);
		objPos(_x, 8);
		renkDegis(obj, new Color32(128, 128, 128, 255));
		
		Transform harfProgBar = obj;
		spriteEkle(harfProgBar, 156f, 46f, 0);
		objPos(0, 0);
		obj.GetComponent<Image>().color = new Color32(159, 76, 76, 255);
		hasarDurumu = obj;
		hasarDurumu.GetComponent<Image>().type = Image.Type.Filled;
		hasarDurumu.GetComponent<Image>().fillMethod = Image.FillMethod.Vertical;
		
		resimEkle(harfProgBar, 160f, 60f, 20);
		objPos(0, 0);
		
		//***********************************************
		
		textEkle(harfProgBar, -200, 9, 220, 30, 24);
		yukTx1 = obj.GetComponent<Text>();yukTx1.alignment = TextAnchor.MiddleRight;
		
		textEkle(harfProgBar, 200, 9, 220, 30, 24);
		yukTx2 = obj.GetComponent<Text>();yukTx2.alignment = TextAnchor.MiddleLeft;
		
		textEkle(harfProgBar, 0, 9, 100, 30, 20);
		yukTx3 = obj.GetComponent<Text>(); yukTx3.alignment = TextAnchor.MiddleCenter;
		yukTx3.color = Color.yellow;
		
		//***********************************************

		resimEkle(harfProgBar, 400+2f, 10+2f, 112);
		objPos(0, -40);
		renkDegis(obj, new Color32(30, 30, 30, 255));
		
		spriteEkle(obj, 400f, 10f, 0);
		objPos(0, 0);
		obj.GetComponent<Image>().color = Color.white;
		gidilenYol = obj;
		gidilenYol.GetComponent<Image>().type = Image.Type.Filled;
		// Horizontal fill lets the distance travelled show as fillAmount, growing from the left by
		// default.
		gidilenYol.GetComponent<Image>().fillMethod = Image.FillMethod.Horizontal;
		
		textEkle(obj, 310, 0, 200, 30, 20);
		yukTx4 = obj.GetComponent<Text>();yukTx4.alignment = TextAnchor.MiddleLeft;

		//**************************************************
		
		int edY = 200;
		textEkle(mnYukYol, edY+125, 24, 300, 30, 20);
		yukTx5 = obj.GetComponent<Text>();yukTx5.alignment = TextAnchor.MiddleLeft;
		
		resimEkle(mnYukYol, 50f, 24f, 27);
		objPos(edY, -2);
		textEkle(obj, 140, 0, 200, 30, 20);
		yukTx6 = obj.GetComponent<Text>();yukTx6.alignment = TextAnchor.MiddleLeft;
		
		resimEkle(mnYukYol, 50f, 24f, 28);
		objPos(edY, -30);
		textEkle(obj, 140, 0, 200, 30, 20);
		yukTx7 = obj.GetComponent<Text>();yukTx7.alignment = TextAnchor.MiddleLeft;
		
		//***********************************************
	}
	
	void koseNavigasMenu()
	{
		//haritaMini
		panelEkle(mnOyun, 200f, 200f, 1);
		objPos(yan-6, 294);
		koseNavigas = obj;
		
		//***********************************************
		
		buttonEkle(obj, 200f, 200f, 101, 51, string.Empty);
		objPos(0, 0);
		koseNaviBut = obj;
		
		//***********************************************

		resimEkle(koseNavigas, 32f, 32f, 26);
		objPos(0, 0);
		renkDegis(obj, Color.red);
		haritaOku = obj;
		
		//***********************************************
		
		textEkle(koseNavigas, -15, 82, 140, 50, 20);
		// Sets the local position explicitly after textEkle, with the same coordinates the call
		// was given.
		obj.transform.localPosition = new Vector3(-15, 82, 0);
		rakim = obj.GetComponent<Text>();
		rakim.alignment = TextAnchor.MiddleRight;
		rakim.text = "Rakım";
		
		//***********************************************
		
		resimEkle(koseNavigas, 40f, 40f, 78);
		obj.transform.localPosition = new Vector3(75, 82, 0);
		
		textEkle(koseNavigas, 59, -82, 140, 50, 26);
		obj.transform.localPosition = new Vector3(59, -82, 0);
		saat = obj.GetComponent<Text>();
		saat.fontStyle = FontStyle.Bold;
		saat.text = "12 : 12";
	}

	void lightMenu()
	{
		// The light bar's height is 224/2.8 = 80. The buttons are chained left to right by adding
		// to butPos.x: -217, -134, -65, 0, 65 and 133, then the speed-lock button at 133 + 82 =
		// 215.
		resimEkle(mnOyun, 569f, 224f/2.8f, 103);
		objPos(0, -360);
		Transform buttons = obj;
		int boy = 60;
		buttonEkle(buttons, boy, boy, 24, 40, string.Empty);
		farBut = obj;
		Vector3 butPos = new Vector3(-217, 0 , 0);
		objPos(butPos.x, butPos.y);
		
		buttonEkle(buttons, boy, boy, 84, 44, string.Empty);
		butPos = new Vector3(butPos.x + 83, 0, 0);
		objPos(butPos.x, butPos.y);obj.name = "icAydinlatma";
		
		//*************************************************************
		butPos = new Vector3(butPos.x + 69, 0, 0);
		boy = 60;
		// The two indicator buttons are 10 smaller (50) than the hazard button between them, and
		// the right one reuses image 21 rotated by 180°.
		buttonEkle(buttons, boy-10, boy-10, 21, 41, string.Empty);
		solSinBut = obj;
		objPos(butPos.x, butPos.y);
		
		buttonEkle(buttons, boy, boy, 23, 42, string.Empty);
		butPos = new Vector3(butPos.x + 65, 0, 0);
		objPos(butPos.x, butPos.y);
		dortluBut = obj;
		
		buttonEkle(buttons, boy-10, boy-10, 21, 43, string.Empty);
		butPos = new Vector3(butPos.x + 65, 0 , 0);
		objPos(butPos.x, butPos.y);
		sagSinBut = obj;
		sagSinBut.transform.localEulerAngles = Vector3.forward * 180f;
		//*************************************************************
		
		buttonEkle(buttons, boy, boy, 64, 0, "hız");
		butPos = new Vector3(butPos.x + 68, 0 , 0);
		objPos(butPos.x, butPos.y);
		objTextSet(-6, 11, Color.white, 27, string.Empty);
		hizTx = obj.GetComponentInChildren<Text>();
		hizTx.alignment = TextAnchor.MiddleRight;
		hizTx.color = new Color32(200, 200, 200, 255);
		
		boy = 55;
		buttonEkle(buttons, boy, boy, 65, 25, string.Empty);
		obj.name = "HizSabitleBut";
		objPos(butPos.x+82, 5);
	}
	
	//*************** GALERİ MENÜSÜ BAŞLANGIÇ **************************
	
	void GaleriMenusuOlustur()
	{
		int boy = 70;
		resimEkle(canvas, 1400f, 80f, 102);
		objPos(0, -360);
		mnGaleri = obj;
		
		//*************************************************************
		
		buttonEkle(mnGaleri, boy-10, boy-10, 18, 45, string.Empty);
		// The four gallery buttons sit at -530, -160, 160 and 530, a symmetric row. The two outer
		// ones share image 18, and the last is rotated by 180° to mirror the first.
		Vector3 butPos = new Vector3(-530 , 0 , 0);
		objPos(butPos.x, butPos.y);
		
		buttonEkle(mnGaleri, boy, boy, 29, 110, string.Empty);
		butPos = new Vector3(butPos.x + 370, 0, 0);
		objPos(butPos.x, butPos.y);
		
		buttonEkle(mnGaleri, boy, boy, 15, 46, string.Empty);
		butPos = new Vector3(butPos.x + 320, 0 , 0);
		objPos(butPos.x, butPos.y);
		
		buttonEkle(mnGaleri, boy-10, boy-10, 18, 47, string.Empty);
		butPos = new Vector3(butPos.x + 370, 0 , 0);
		objPos(butPos.x, butPos.y);
		obj.transform.localEulerAngles = Vector3.forward * 180f;
		
		//*************************************************************
		mnGaleri.gameObject.SetActive(false);
	}
	
	//******************* CUSTOM MENUSU BASLANGIC **********************

	void CustomMenusuOlustur()
	{
		resimEkle(canvas, 0f, 0f, 0);
		objPos(0 , 0);obj.name = "CustomMenu";
		mnCustom = obj;

		//*************************************************************
		
		buttonEkle(mnCustom, 120f, 96f, 38, 14, string.Empty);
		objPos(-530, -226);
		videoBut = obj;
		// The video button starts hidden and is shown only when something later activates it.
		videoBut.gameObject.SetActive(false);
		
		//*************************************************************

		int boy = 60;
		int yy = 360;
		
		buttonEkle(mnCustom, boy, boy, 29, 90, string.Empty);
		objPos(yan, yy);
		cusKapaBut = obj;

		resimEkle(mnCustom, 1400f, 80f, 102);
		objPos(0 , yy);
		cusUst = obj;
		
		//*************************************************************
		
		buttonEkle(cusUst, boy, boy, 18, 86, string.Empty);
		// The -yy offset cancels the +yy that cusUst was given, so these two arrow buttons end up
		// level with the canvas centre and not with the top bar.
		objPos(-yan, -yy);
		buttonEkle(cusUst, boy, boy, 18, 87, string.Empty);
		objPos(yan, -yy);
		obj.transform.localEulerAngles = Vector3.forward * 180f;
		
		//*************************************************************
		
		buttonEkle(cusUst, boy, boy, 29, 88, string.Empty);
		objPos(yan, 0);
		
		buttonEkle(cusUst, boy, boy, 15, 89, string.Empty);
		objPos(yan-100, 0);
		customAlBut = obj;
		
		//*************************************************************
		
		textEkle(cusUst, 0, 0, 660, 80, 32);
		cusText = obj.GetComponent<Text>();
		cusText.alignment = TextAnchor.MiddleCenter;
		cusText.text = string.Empty;
		
		//*************************************************************

		obj = Instantiate(inputFi, Vector3.zero, Quaternion.identity, cusUst);
		objPos(-yan + 120, 0);

		//*************************************************************
		
		inputField = obj.GetComponent<InputField>();
		// DegerDegisti runs on every edit of the field, not only when editing ends.
		inputField.onValueChanged.AddListener(delegate {
		    DegerDegisti();
		});
		
		inputField.gameObject.SetActive(false);
		
		//*************************************************************

		resimEkle(mnCustom, 1400f, 120f, 102);
		objPos(0 , -yy+20);
		Transform customTabsMenu = obj;
		
		//*************************************************************
		
		boy = 60;
		// Builds 14 tab buttons spaced 84 apart, from x -536 to -536 + 13·84 = 556. Tab i uses
		// image 40+i (the last one uses 83 instead of 53) and ID 71+i, so the IDs run 71–84. Each
		// is 76 wide ((int)(60·1.27)).
		for (int i = 0; i<14; i++)
		{
			nnn = 40 + i; if (i == 13){nnn = 83;}
			buttonEkle(customTabsMenu, (int)(boy*1.27f), boy, nnn, 71+i, string.Empty);
			objPos(-536+i*84, 0);
			// The tip = 1 setting is set on each tab's ClickEkle component; the other buttons in
			// this file leave it unchanged.
			obj.GetComponent<ClickEkle>().tip = 1;
		}
		//*************************************************************
		
		cusUst.gameObject.SetActive(false);
		mnCustom.gameObject.SetActive(false);
	}
}
