/*
 * Builds the settings and message panels, reads saved progress and the station list, spawns the
 * truck with its mirrors and trailer, and carries out numbered button commands. A command arrives
 * as a number in qq.gorNo; level0Gorevler and gorevler read it, call the matching method and set
 * it back to 0 so it runs once. The code reads the shared field obj (and str) right after calls
 * such as resimEkle, buttonEkle, textEkle, sozcukler and dorseLightSet, so those calls must stay
 * in their order. The two message series share the page counter tnt, and qq.ekrNo 1 or 2 marks
 * which one is open.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Firebase;
using Firebase.Analytics;
using Random = UnityEngine.Random;

public partial class MenuYonet : MonoBehaviour 
{
  /// <summary>
  /// Builds the settings panel hidden: a close button, six rows of a button and a label, and two
  /// sliders restored from saved slots 78 and 79.
  /// </summary>
  private void ayarlarMenusuOlustur() 
  {
      resimEkle( canvas, 1800, 1200, 112 ); objPos( 0, 0 );    
      renkDegis( obj, Color.gray );
      obj.name = "AyarlarMenu";
      mnAyarlar = obj;
                       int x = 60; int y = 340;
      // buttonEkle is given str, the text that sozcukler( 20 ) has just set.
      sozcukler( 20 ); buttonEkle( mnAyarlar, x, x, 29, 69, str ); objPos( yan, y );
      objTextSet( -yan, 0, Color.white, 50, string.Empty ); 
      obj.GetComponentInChildren<Text>().rectTransform.sizeDelta = new Vector2( 250, 70 );
      obj.name = "AyarlarKapatBut";
      resimEkle( mnAyarlar, 200, 1000, 107 );
      objPos( -500, 0 );
      Transform ayarlar = obj;

                   x = 90;
      for ( int i = 0; i < 6; i++ )
      {
                                // Rows sit at y = 280, 164, 48, -68, -184 and -300; the two
                                // sliders below use the first two of these heights.
                                y = 280 - i * 116; 
        buttonEkle( ayarlar, x, x, 66, 60 + i, string.Empty ); objPos( 0, y ); obj.name = "AyarSegmeBut" + i;
        textEkle( ayarlar, 390, y, 550, 50, 32 ); obj.name = "SecenekText" + i;
        obj.GetComponent<Text>().color = new Color( 0.9f, 0.9f, 0.9f );
        obj.GetComponent<Text>().alignment = TextAnchor.MiddleLeft;
        if ( i == 0 ) obj.GetComponent<Text>().text = sozcukler( 21 );
      }

      sliderEkle( ayarlar, 820, (int)dikeyiBul( 280 ), 480, 20 ); sesKont = obj; sesKont.GetComponent<Slider>().onValueChanged.AddListener( sesAyari );
      ff = oku( 78 );
      // A stored value below 1 falls back to 100, so the slider starts at 1.0; a stored 40 gives
      // 0.4.
      if ( ff < 1f ) ff = 100f; ff /= 100f;
      // Setting the slider value only fires the listener when the value changes, so sesAyari is
      // also called directly to apply it in every case.
      sesKont.GetComponent<Slider>().value = ff; sesAyari( ff );

      sliderEkle( ayarlar, 820, (int)dikeyiBul( 164 ), 480, 20 ); dirKont = obj; dirKont.GetComponent<Slider>().onValueChanged.AddListener( dirHassasiyeti );
      ff = oku( 79 );
      if ( ff < 1f ) ff = 100f; ff /= 100f;
      dirKont.GetComponent<Slider>().value = ff; dirHassasiyeti( ff );

      mnAyarlar.gameObject.SetActive( false );
      
  }
  /// <summary>
  /// Builds the message panel once, placed at y 1500, with a title, two side texts, a close button,
  /// a button kept in yakitAlBut and a confirm button; the message methods later move and fill it.
  /// </summary>
  private void MesajMenuOlustur() 
  { 
    resimEkle( canvas, 0, 0, 103 ); 
    // With raycastTarget on, the panel takes the clicks that fall on it.
    objPos( 0, 1500 ); obj.GetComponent<RawImage>().raycastTarget = true;
    mnMesaj = obj; mnMesaj.name = "Mesajlar";
    textEkle( mnMesaj, 0, 80, 700, 400, 32 ); 
    metinA = obj.GetComponent<Text>(); metinA.alignment = TextAnchor.MiddleCenter; metinA.text = "BAŞLIK"; 
    textEkle( mnMesaj, -156, -30, 300, 180, 24 );
    metinB = obj.GetComponent<Text>(); metinB.alignment = TextAnchor.UpperRight; metinB.text = "Sol Metin";
    textEkle( mnMesaj, 156, -30, 300, 180, 24 );
    metinC = obj.GetComponent<Text>(); metinC.alignment = TextAnchor.UpperLeft; metinC.text = "Sag Metin"; 
    // Buttons are 76.2 by 60 (60 × 1.27).
    ff = 60; float fx = ff * 1.27f;
                                     
    buttonEkle( mnMesaj, fx, ff, 30, 30, string.Empty ); 
              objPos( 300, 0 ); msjKapaBut = obj; butPrsEkle( mnMesaj, 180, 180, 32, 6 );

                         // This objPos acts on the object left in obj by butPrsEkle, which becomes
                         // yakitAlBut.
                         objPos( 300, -100 ); yakitAlBut = obj; yakitAlBut.gameObject.SetActive( false );
    buttonEkle( mnMesaj, fx, ff, 31, 69 + 40, string.Empty ); objPos( 200, -170 ); onayBut = obj; onayBut.gameObject.SetActive( false );
     
  }
  /// <summary>
  /// Carries out the menu-screen commands held in qq.gorNo, then clears it.
  /// </summary>
  private void level0Gorevler() 
  { 
    if ( qq.gorNo == 13 ) { tanitimMesajSerisi(); }
    else if ( qq.gorNo == 16 ) { lanroFenMesajSerisi(); }
    if ( qq.gorNo == 10 )
    {         
        // A series already running (tnt > 0) only clears the command; otherwise a visit below 1
        // starts the intro and any other value loads the game scene.
        if( tnt > 0 )
            qq.gorNo = 0;
        else if( visit < 1 ) { tanitimMesajSerisi(); }
        else oyunSahnesineGecLoading();
    }       
    if ( qq.gorNo == 109 )
    {
        // qq.ekrNo tells which series is open: 1 moves the intro on, 2 moves the second series on.
        if( qq.ekrNo == 1 ) { sonrakiMesaj(); }
        if( qq.ekrNo == 2 ) { sonrakiLanrofenMesajlari(); } 
    }
    if( qq.gorNo == 9 )
    { 
        dill++;
        // The language index cycles through 0 to 4, so 4 wraps to 0; index 2 shows ico[73].
        if( dill > 4 ) dill = 0;
        kayitA( 9, dill );
        obj = GameObject.Find( "DilSecButonu" ).transform;
        obj.GetComponent<RawImage>().texture = ico[71 + dill];
        dilTanimla();
        // str holds the text that dilTanimla has just set.
        obj.GetComponentInChildren<Text>().text = str;
        // If the intro is open when the language changes, its open page is written again in the
        // new language.
        if( tnt > 0 && qq.ekrNo == 1 ) { tanitimMetni(); }
    }
    // The shadow pulses between 0.88 and 1.00 of its size, about once per 1.05 s.
    if( dusukHiz ) { golge.localScale = Vector3.one * ( 0.94f + 0.06f * Mathf.Sin( Time.time * 6 ) ); }
    qq.gorNo = 0;
  }
  /// <summary>
  /// Opens the intro on its first page unless a series is already open; tnt is reset so
  /// sonrakiMesaj counts it up to 1.
  /// </summary>
  private void tanitimMesajSerisi() 
  { 
    if( qq.ekrNo > 0 ) { return; }
    tnt = 0;
    sonrakiMesaj();
    msjKapaBut.gameObject.SetActive( false );
    onayBut.gameObject.SetActive( true );
    onayBut.localPosition = new Vector3( 0, -120, 0 );
    metinKonumu( 40, -50, 156, 1 );
    onayBut.GetComponent<RawImage>().texture = ico[16];
    mnMesaj.localScale = Vector3.one;
    mnMesaj.localPosition = Vector3.zero; 
    mnMesaj.GetComponent<RawImage>().texture = res[4];
    mnMesaj.GetComponent<RawImage>().rectTransform.sizeDelta = new Vector2( 670, 350 );
  }
  /// <summary>
  /// Same as the intro, with a lower confirm button (-150) and a larger 720 by 420 panel.
  /// </summary>
  private void lanroFenMesajSerisi()
  {
    if( qq.ekrNo > 0 ) { return; }
    tnt = 0;
    sonrakiLanrofenMesajlari();
    msjKapaBut.gameObject.SetActive( false );
    onayBut.gameObject.SetActive( true );
    onayBut.localPosition = new Vector3( 0, -150, 0 );
    metinKonumu( 40, -50, 156, 1 );
    onayBut.GetComponent<RawImage>().texture = ico[16];
    mnMesaj.localScale = Vector3.one;
    mnMesaj.localPosition = Vector3.zero; 
    mnMesaj.GetComponent<RawImage>().texture = res[4];
    mnMesaj.GetComponent<RawImage>().rectTransform.sizeDelta = new Vector2( 720, 420 );
  }
  /// <summary>
  /// Moves the intro one page on: pages 1 to 7 are shown, and the eighth call closes the panel,
  /// resets the counters and, with visit below 1, loads the game scene.
  /// </summary>
  private void sonrakiMesaj() 
  { 
    tnt++;
    qq.gorNo = 0;
    qq.ekrNo = 1;
    if( tnt > 7 ) 
    { tnt = 0; msjKapat(); qq.ekrNo = 0; if( visit < 1 ) oyunSahnesineGecLoading(); }
    else { tanitimMetni(); }
  }
  /// <summary>
  /// Moves the second series one page on: pages 1 to 6 are shown, and the seventh call resets the
  /// counters, saves 1 to slot 1 and closes the panel.
  /// </summary>
  private void sonrakiLanrofenMesajlari() 
  { 
    tnt++;
    qq.gorNo = 0;
    qq.ekrNo = 2;

    if( tnt > 6 ) { tnt = 0; qq.ekrNo = 0;  kaydet( 1, 1 ); msjKapat(); }
    else { lanroFenMetinler(); }
  }
  /// <summary>
  /// Loads saved state into fields; visit is the stored count plus one, written back at once.
  /// </summary>
  private void kayitlariOku()
  { 
    if( oku( 0 ) < 1 ) qq.telefon = true;
    visit = oku( 10 ) + 1;
    kaydet( 10, visit );
    qq.arac = oku( 50 );
    yukNo = oku( 52 );
    kazanc = oku( 61 );
    // When visit is 1, the game starts with no load (yukNo -1) and 10000 in kazanc, both saved.
    if( visit == 1 )
    {
      ilkYuk = 1; yukNo = -1; kayitA( 52, -1 );
      kazanc = 10000; kayitA( 61, kazanc );
    }
    if( yukNo > -1 ) 
    { 
      drsTipId = oku( 51 ); istNo = oku( 54 ); ytsNo = oku( 55 );
      // Keeps the two station numbers apart: with both at 3, ytsNo becomes 4.
      if( istNo == ytsNo ) { ytsNo += 1; }
    }
    topMt = oku( 65 ); qq.hasar = oku( 67 );
    renkNo = oku( 70 ); dirTipi = oku( 71 );
    qq.vtsManuel = oku( 72 ); gorusMsf = oku( 75 );
    trafikYog = oku( 76 ); geceGunduz = oku( 77 );
  }
  /// <summary>
  /// Fills stationList from a text resource; a line with fewer than three fields throws and stops
  /// the load.
  /// </summary>
  private void loadStations()
  {
    TextAsset ham = Resources.Load( "MapData/StationList" ) as TextAsset;
    // One station per non-empty line; fields are tab separated as name, x, y, with a dot as the
    // decimal point whatever the device's culture.
    string[] tRecords = ham.text.Split( new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries );
    int n = tRecords.Length;
    stationList = new station[ n ];
    for( int i = 0; i < n; i++ )
    { 
      string[] tValues = tRecords[ i ].Split( new char[] { '\t' } );
      // A line "A\t1.5\t2.25" gives a station named "A" at (1.5, 2.25).
      stationList[ i ] = new station( turkceKaraktereCevir( tValues[ 0 ] ), new Vector2( System.Single.Parse( tValues[ 1 ], System.Globalization.CultureInfo.InvariantCulture ), System.Single.Parse( tValues[ 2 ], System.Globalization.CultureInfo.InvariantCulture ) ) );
    }
  }
  /// <summary>
  /// Turns a letter followed by a dot into its Turkish letter, so "Gu.mu.s." becomes "Gümüş"; a
  /// real full stop after one of these letters is replaced as well.
  /// </summary>
  private string turkceKaraktereCevir( string s )
  { 
    s = s.Replace( "s.", "ş" ); s = s.Replace( "S.", "Ş" );
    s = s.Replace( "c.", "ç" ); s = s.Replace( "C.", "Ç" );
    s = s.Replace( "o.", "ö" ); s = s.Replace( "O.", "Ö" );
    s = s.Replace( "u.", "ü" ); s = s.Replace( "U.", "Ü" );
    s = s.Replace( "i.", "ı" ); s = s.Replace( "I.", "İ" );
    s = s.Replace( "g.", "ğ" ); s = s.Replace( "G.", "Ğ" );
    return s;
  }
  /// <summary>
  /// Spawns the truck, hides and keeps its lights, builds the mirrors, then adds the trailer when a
  /// load exists.
  /// </summary>
  public void KapanisGibiAc()
  { 
    araciOlustur();
    // trans searches under obj, so obj must be the truck model before the light lookups.
    obj = Cekici.GetChild( 0 ); 
    farCekici = trans( "LightFar" ); kabinLambasiCekici = trans( "LightKabin" ); anaryaCekici = trans( "LightGeriVites" );    
    sagSinCekici = trans( "LightSinyalSag" ); solSinCekici = trans( "LightSinyalSol" );
      
    CustomPartsController cpc = obj.GetComponentInChildren<CustomPartsController>();
    cpc.kayitlilariCagirGereksizleriSil();
    aynalariOlustur();
    trakyaCizgisi();
    // dorseEkle runs 0.1 s later by name through Invoke, so renaming it breaks the trailer spawn.
    if( yukNo > -1 ) { Invoke( "dorseEkle", 0.1f ); }
    else { yukBilgisiSet(); }
    if ( qq.ekrNo < 12 ) { aracYeriTeslimYeriGoster(); }
  } 
  /// <summary>
  /// Spawns the chosen truck, loads its fuel and works out its current value.
  /// </summary>
  private void araciOlustur()
  {  
    AracYap.CekiciYapimiBaslat( qq.arac, renkNo );
    Cekici = GameObject.Find( "Cekici" + qq.arac ).transform;
    arcIslet = Cekici.GetComponentInChildren<AraciYapilandirIslet>();
    yakDeposu = Cekici.GetComponentInChildren<KamyonNitelikleri>().yakitDepo;
    qq.yakit = oku( 62 ); 
    // On the first visit an empty tank starts a quarter full: an 800 tank gets 200.
    if( visit == 1 && qq.yakit < 1 ) { qq.yakit = yakDeposu * 0.25f; kaydet( 62, (int)qq.yakit ); }
    int listeFiyati = Cekici.GetComponentInChildren<KamyonNitelikleri>().aracFiyati;
    // Value falls by half the list price per 100,000,000 in topMt, kept within 30% to 92% of it.
    // At a price of 100000 and topMt 20,000,000 this gives 90000; the cap holds up to topMt
    // 16,000,000 and the floor from 140,000,000.
    mevArcDegeri = (int)Mathf.Clamp( listeFiyati - ( listeFiyati * 0.5f * topMt / 100000000f ), listeFiyati * 0.3f, listeFiyati * 0.92f );
  }
  /// <summary>
  /// Copies three mirrors from the truck's Ayna1 to Ayna3 marks, each with a camera rendering to
  /// its own texture, and leaves all three hidden.
  /// </summary>
  private void aynalariOlustur()
  {
    Transform trns = Cekici.GetChild( 0 ).Find( "Ayna1" ).transform;
    ayna1 = Instantiate( mirror, Cekici );
    ayna1.localScale = trns.localScale;
    ayna1.localPosition = trns.localPosition;
    ayna1.localEulerAngles = trns.localEulerAngles;
    int rts = 256;
    float ost = 1.5f;
    // Width is 1.5 × 256 × the x/y scale ratio, so a ratio of 1 gives 384 by 256; Abs keeps it
    // positive when a scale is negative.
    RenderTexture rt = new RenderTexture( (int)Mathf.Abs( ost * rts * ayna1.localScale.x / ayna1.localScale.y ), rts, 8 );
    ayna1.GetChild( 0 ).GetComponent<Camera>().targetTexture = rt;
    ayna1.GetComponent<Renderer>().material.mainTexture = rt;
    ayna1.GetChild( 0 ).GetComponent<Camera>().transform.localEulerAngles = trns.GetChild( 0 ).transform.localEulerAngles;
    ayna1.GetChild( 0 ).GetComponent<Camera>().transform.localPosition = trns.GetChild( 0 ).transform.localPosition;

    trns = Cekici.GetChild( 0 ).Find( "Ayna2" ).transform;
    ayna2 = Instantiate( mirror, Cekici );
    ayna2.localScale = trns.localScale;
    ayna2.localPosition = trns.localPosition;
    ayna2.localEulerAngles = trns.localEulerAngles;
           ost = 3f;
             // The width follows ayna2's own aspect ratio, with a 3f stretch factor instead of 1.5f.
             rt = new RenderTexture( (int)Mathf.Abs( ost * rts * ayna2.localScale.x / ayna2.localScale.y ), rts, 8 );
    ayna2.GetChild( 0 ).GetComponent<Camera>().targetTexture = rt;
    ayna2.GetComponent<Renderer>().material.mainTexture = rt;
    ayna2.GetChild( 0 ).GetComponent<Camera>().transform.localEulerAngles = trns.GetChild( 0 ).transform.localEulerAngles;
    ayna2.GetChild( 0 ).GetComponent<Camera>().transform.localPosition = trns.GetChild( 0 ).transform.localPosition;

    trns = Cekici.GetChild( 0 ).Find( "Ayna3" ).transform;
    ayna3 = Instantiate( mirror, Cekici );
    ayna3.localScale = trns.localScale;
    ayna3.localPosition = trns.localPosition;
    ayna3.localEulerAngles = trns.localEulerAngles;
           ost = 1.5f;
             // Same as the first mirror: 1.5 × 256 × ayna3's x/y scale ratio. With a ratio of 2
             // this gives a 768×256 texture with an 8-bit depth buffer.
             rt = new RenderTexture( (int)Mathf.Abs( ost * rts * ayna3.localScale.x / ayna3.localScale.y ), rts, 8 );
    ayna3.GetChild( 0 ).GetComponent<Camera>().targetTexture = rt;
    ayna3.GetComponent<Renderer>().material.mainTexture = rt;
    ayna3.GetChild( 0 ).GetComponent<Camera>().transform.localEulerAngles = trns.GetChild( 0 ).transform.localEulerAngles;
    ayna3.GetChild( 0 ).GetComponent<Camera>().transform.localPosition = trns.GetChild( 0 ).transform.localPosition;

    ayna1.gameObject.SetActive( false );
    ayna2.gameObject.SetActive( false );
    ayna3.gameObject.SetActive( false );
  }
  /// <summary>
  /// Shows the mirrors for the current aynaModu (0 none, 1 first and second, 2 first and third) or
  /// hides all, and clears the command itself.
  /// </summary>
  private void aynaSetAktif( bool a )
  {
    qq.gorNo = 0;
    if( a )
    {
      if( aynaModu == 0 ) { ayna1.gameObject.SetActive( false ); ayna2.gameObject.SetActive( false ); ayna3.gameObject.SetActive( false ); }
      else if( aynaModu == 1 ) { ayna1.gameObject.SetActive( true ); ayna2.gameObject.SetActive( true ); ayna3.gameObject.SetActive( false ); }
      else { ayna1.gameObject.SetActive( true ); ayna2.gameObject.SetActive( false ); ayna3.gameObject.SetActive( true ); }
    }
    else { ayna1.gameObject.SetActive( false ); ayna2.gameObject.SetActive( false ); ayna3.gameObject.SetActive( false ); }
    int y = 1500;
    if( a ) { y = 250; }
    // The button is moved only on the game screen (qq.ekrNo 12): to y 250 when shown, 1500
    // otherwise.
    if( qq.ekrNo == 12 ) { buttonY( "AynalariKapatBut", y ); }
  }
  /// <summary>
  /// Spawns trailer 110 and places it behind the truck, facing the same way.
  /// </summary>
  private void dorseEkle()
  {  
    qq.drsId = 110;
    AracYap.DorseYapimiBaslat( qq.drsId, drsTipId );
    dorseLightSet( "Dorse" + qq.drsId );
    ff = obj.GetComponentInChildren<DorseNitelikleri>().dorseBoyu;
              // It sits 0.48 of its length back, so a length of 12 puts it 5.76 behind the truck
              // and 0.05 up.
              obj.localPosition = Cekici.localPosition - Cekici.forward * 0.48f * ff + Vector3.up * 0.05f;
    obj.localEulerAngles = Cekici.localEulerAngles;
    ReklamSecici rc = obj.GetComponentInChildren<ReklamSecici>();
    if( rc != null ) { rc.yukCesidiSec( yukNo ); } 
    yukDatasi( obj, ytsNo );
    yukBilgisiSet();
    DorseTutBirak( 1 );
  }
  /// <summary>
  /// Finds the trailer by name, leaves it in obj and keeps its four lights.
  /// </summary>
  private void dorseLightSet( string dor )
  {
    obj = GameObject.Find( dor ).transform;
    DorseNitelikleri dn = obj.GetChild( 0 ).GetComponent<DorseNitelikleri>();
    farDorse = dn.lightFar.transform;
    anaryaDorse = dn.lightReverse.transform;
    sagSinDorse = dn.lightSinyalSag.transform;
    solSinDorse = dn.lightSinyalSol.transform;
  }
  private void dorseLightSondur()
  {
    farDorse.gameObject.SetActive( false );
    anaryaDorse.gameObject.SetActive( false );
    sagSinDorse.gameObject.SetActive( false );
    solSinDorse.gameObject.SetActive( false );
  }
  /// <summary>
  /// Hides the named child of obj and returns it; a missing child makes SetActive throw.
  /// </summary>
  private Transform trans( string nm )
  {
    Transform tr = obj.Find( nm ); tr.gameObject.SetActive( false ); return tr;
  }

  /// <summary>
  /// Carries out the in-game commands held in qq.gorNo.
  /// </summary>
  private void gorevler() 
  { 
    if( qq.gorNo == 105 ) aynaSetAktif( true ); 
    if( qq.gorNo == 106 ) aynaSetAktif( false );
    if( qq.gorNo == 108 ) yuklemeYap();
    if( qq.gorNo == 109 ) oneriOnaylandi();
    if( qq.gorNo == 110 ) oyunSahnesineDon();
    if( qq.gorNo == 111 ) yukButGorevleri();

    // Commands above 100 return here without the reset at the end, so qq.gorNo stays as their
    // method left it.
    if( qq.gorNo > 100 ) return;

    if( qq.gorNo == 11 ) { mesajPuanVerOnerisi(); }
    else if( qq.gorNo == 12 ) { mesajGizlilikPolitikasi(); }
    else if( qq.gorNo == 14 ) { mesajVideoReklamIzle(); }
    else if( qq.gorNo == 15 ) { customMenuyeGecOnerisi(); }
    else if( qq.gorNo == 19 ) { elfreniCek(); }
    else if( qq.gorNo == 20 ) { motorCalistir();  }
    else if( qq.gorNo == 21 ) { haritaMenuyeGec(); }
    else if( qq.gorNo == 22 ) { yukYolMenusuGoster(); }
    else if( qq.gorNo == 23 ) { secenekMnusuAc(); }
    else if( qq.gorNo == 24 ) { aynaModuDegistir(); }
    else if( qq.gorNo == 25 ) { hizSabitle(); }
    else if( qq.gorNo == 26 ) { vitesKucult(); }
    else if( qq.gorNo == 27 ) { vitesBuyut(); }
    else if( qq.gorNo == 28 ) { mesajYuktenCay(); }
    else if( qq.gorNo == 29 ) { oyunaGec(); }
    else if( qq.gorNo == 30 ) { msjSonlandir(); }
    else if( qq.gorNo == 37 ) { mesajCekiciArizalandi(); }
    else if( qq.gorNo == 38 ) { yakitBitti(); }
    else if( qq.gorNo == 39 ) { mesajZorunluYakit(); }
    else if( qq.gorNo == 40 ) { farModuDegistir(); }
    else if( qq.gorNo == 41 ) { sinyalYak( 1 ); }
    else if( qq.gorNo == 42 ) { sinyalYak( 2 ); }
    else if( qq.gorNo == 43 ) { sinyalYak( 3 ); }
    else if( qq.gorNo == 44 ) { icAydinlatmaAcKapa(); }
    else if( qq.gorNo == 45 ) { alternatifDegis( -1 ); }
    else if( qq.gorNo == 46 ) { bunuAlacagim(); }
    else if( qq.gorNo == 47 ) { alternatifDegis( 1 ); }
    else if( qq.gorNo == 51 ) { naviZoomSet(); }
    // 54 to 69 go to secenekGorevler, 70 to 90 to customGorevler.
    if( qq.gorNo > 53 && qq.gorNo < 70 ) { secenekGorevler(); }
    if( qq.gorNo > 69 && qq.gorNo < 91 ) { customGorevler(); }
    // A value above 100 set by a method above is kept, not cleared.
    if( qq.gorNo > 100 ) return;
    qq.gorNo = 0;
  }
    
  /// <summary>
  /// Shows the loading word on the start button and loads scene 1 after 0.3 s.
  /// </summary>
  private void oyunSahnesineGecLoading()
  {
    obj = GameObject.Find( "BaslaButonu" ).transform;
    obj.GetComponentInChildren<Text>().text = sozcukler( 7 );
    Invoke( "loadSahne1", 0.3f );
  }
  private void loadSahne1() { SceneManager.LoadScene( 1 ); }

  private void analitikMesajGonder( string str )
  {
    analitikIntegerGonder( str, 0 );
  }
  private void analitikIntegerGonder( string str, int val )
  {
    analyticsObj.AnalyticsGonder( str, val );
  }

  private void analitikKazancGonder()
  {
    analitikIntegerGonder( "Kazanc", kazanc );
  }
  private void analitikAracNoGonder()
  {
    analitikIntegerGonder( "Arac", qq.arac );
  }
  private void analitikVisitNoGonder()
  {
    analitikIntegerGonder( "Visit", visit );
  }
  private void analitikKmGonder()
  {
    // Sends whole kilometres: 1,500,000 in topMt plus 250,000 stored in slot 66 sends 1750.
    analitikIntegerGonder( "Km", (int)( ( topMt + oku( 66 ) ) / 1000.0 ) );
  }
  private void mesajVideoReklamIzle()
  {
    // A message already open (msjNo > 0) blocks a new one.
    if( msjNo > 0 ) return;
    mesajMetni( 4 );
    mesajButonlariSet( 300, -100, true );
    metinKonumu( 40, -20, -20, 2 );
    mesajPenSet( 25, 0, 0, 780, 340, 4 );
  }
  private void elfreniCek()
  {
    // Pulling sets qq.syc to 18; releasing turns the button white.
    qq.elFreni = !qq.elFreni;
    if( !qq.elFreni ) { renkDegis( elFreniBut, Color.white ); arcIslet.elFrenBirakSesi(); }
    else { qq.syc = 18; arcIslet.elFrenCekSesi(); }
  }
    
  /// <summary>
  /// Starts or stops the engine through qq.start: 0 becomes 1 and the icon changes after 1.2 s, 3
  /// becomes 4 and the icon changes after 0.6 s; other values do nothing. Pending invokes are
  /// cancelled so one change at most is waiting.
  /// </summary>
  private void motorCalistir()
  {
    // A crash count above 10 blocks the engine.
    if( qq.carpmaSay > 10 ) return;
    if( qq.start == 0 ) { qq.start = 1; }
    if( qq.start == 3 ) { qq.start = 4; }
    if( qq.start == 1 )
    {
      CancelInvoke( "motorCalisti" );
      CancelInvoke( "motorDurdu" );
      Invoke( "motorCalisti", 1.2f );
      calistirBut.localScale = Vector3.one * 0.6f;
    }
    if ( qq.start == 4 ) 
    { 
      Invoke( "motorDurdu", 0.6f ); 
      CancelInvoke( "motorCalisti" );
    }
  }

  private void motorCalisti()
  {
    calistirBut.GetComponent<RawImage>().texture = ico[ 69 ];
    calistirBut.localScale = Vector3.one;
  }
  private void motorDurdu()
  {
    calistirBut.GetComponent<RawImage>().texture = ico[ 68 ];
  }
  private void renkDegis( Transform tr, Color cl )
  {
    tr.GetComponent<RawImage>().color = cl;
  }

  /// <summary>
  /// Switches to the game screen (qq.ekrNo 12), shows the game panel and resumes traffic and truck.
  /// </summary>
  private void oyunaGec() 
  { 
    // Only the first load shows the station message, one second later; ilkYuk moves on to 2.
    if( ilkYuk == 1 ) { ilkYuk++; Invoke( "mesajIstasyonYeri", 1 ); }
    qq.camTac = true; qq.ekrNo = 12;
    // From the second visit on, one interstitial ad is shown; ilkReklamGosterildi stops it
    // repeating.
    if( visit > 1 && !ilkReklamGosterildi ) 
    { 
      ilkReklamGosterildi = true;
      interstitialGoster();
    }
    System.GC.Collect();
    qq.prsGor[ 2 ] = 2; menuleriSet( true );
    qq.syc = 0;
    if( msjNo > 0 ) msjKapat(); 
    peryodikYap();
    dirOklariDikeySet();
    analitikKazancGonder();
    
    oyunPause( false );
    if( qq.camModu > 1 ) { buttonY( "AynalariKapatBut", 1500 ); }
  }
  /// <summary>
  /// Steering arrows are placed at y -300 only for dirTipi 1, else at -1500; only dirTipi 2 turns
  /// on the gyroscope, and a negative geceGunduz hides the clock.
  /// </summary>
  private void dirOklariDikeySet() 
  {
    int bby = -1500;
    if( dirTipi == 1 ) bby = -300;
    buttonY( "dirSola", bby ); buttonY( "dirSaga", bby );
    if( dirTipi == 2 ) Input.gyro.enabled = true;
    else Input.gyro.enabled = false;
    if( geceGunduz < 0 ) saat.gameObject.SetActive( false );
    else saat.gameObject.SetActive( true );
  }
    
  /// <summary>
  /// Opens the map screen (qq.ekrNo 11) and pauses the game; it is blocked while qq.petrol is above
  /// 0 or the crash count is above 10.
  /// </summary>
  private void haritaMenuyeGec()
  { 
    if( qq.petrol > 0 ) return;
    if( qq.carpmaSay > 10 ) return;
    qq.camTac = false; qq.ekrNo = 11; yukSahasi = false;
    qq.prsGor[ 1 ] = 2; menuleriSet( false ); yukcayButonuSet();
    oyunPause( true );
    if( msjNo > 0 ) msjKapat();
    yakitAlBut.gameObject.SetActive( false );
    kaydet( 65, (int)topMt );
    
    aracYeriTeslimYeriGoster();
    
    haritaOlcegiReset();
        
    interstitialGoster();
    
  }  
  public void arizaVarVideoHazirmi() {
    // 11 blocks the engine and the map, which check for a count above 10; 9 does not.
    if( admobObj.videoHazir ) qq.carpmaSay = 11; else qq.carpmaSay = 9;
  }
  private void mesajCekiciArizalandi()
  {
    if( msjNo > 0 ) return;
      // A random cost from 2000 to 5900 in steps of 100, since the upper bound of Random.Range is
      // excluded for integers.
      memori = Random.Range( 20, 60 ) * 100;
      mesajMetni( 12 );
    mesajButonlariSet( 245, -100, true );
    metinKonumu( 40, -20, -20, 2 );
    mesajPenSet( 27, 0, 0, 640, 310, 4 );
  }
    
  private void interstitialGoster() { admobObj.admobInterstitial(); }
  private void yukcayButonuSet()
  {
    int yy = 0;
    // The button sits at y 0 while a load exists, at -1500 when yukNo is below 0.
    if( yukNo < 0 ) yy = -1500;
    buttonY( "yukCayButonu", yy );
  }
  public void aracGaziKes()
  {
    qq.prsGor[ 1 ] = 2;
  }      
    
  /// <summary>
  /// Pauses or resumes the truck and every object tagged "Cars" that has a carIntelligence.
  /// </summary>
  private void oyunPause( bool dy )
  {
    arcIslet.cekiciPause( dy );
    foreach( GameObject gObj in GameObject.FindGameObjectsWithTag( "Cars" ) )
    {
      carIntelligence ci = gObj.GetComponent<carIntelligence>();
      if( ci != null ) 
      { if( dy ) ci.deactivateCar(); else ci.activateCar(); }
    }  
  }
    
  private void aynaModuDegistir()
  {  
    // Cycles 0, 1, 2, 0 with the same mirror sets as aynaSetAktif; the button shows icon 62 while
    // any mirror is on, 63 otherwise.
    aynaModu = ( aynaModu + 1 ) % 3;
    if( aynaModu == 0 ) { ayna1.gameObject.SetActive( false ); ayna2.gameObject.SetActive( false ); ayna3.gameObject.SetActive( false ); }
    else if( aynaModu == 1 ) { ayna1.gameObject.SetActive( true ); ayna2.gameObject.SetActive( true ); ayna3.gameObject.SetActive( false ); }
    else { ayna1.gameObject.SetActive( true ); ayna2.gameObject.SetActive( false ); ayna3.gameObject.SetActive( true ); }
    if( aynaModu > 0 ) nnn = 62; else nnn = 63;
    buttonR( "AynalariKapatBut", nnn );
  }
  private void hizSabitle()
  {
    // Cruise is set only above speed 32.
    if( qq.hiz > 32 )
    {   // hiz sabitleme
      arcIslet.sabitHizSet();
      obj = GameObject.Find( "HizSabitleBut" ).transform;
      renkDegis( obj, Color.green );
    }
  }
  public void hizReset() 
  {
    hizTx.color = Color.white;
    obj = GameObject.Find( "HizSabitleBut" ).transform;
    renkDegis( obj, Color.white );
  }

  public void saatGuncelle( string tim ) { saat.text = tim; }

  /// <summary>
  /// Shows the game panel or the map panel, never both.
  /// </summary>
  private void menuleriSet( bool sg )
  { 
    yukSahasi = false;
    mnOyun.gameObject.SetActive( sg );
    mnHarita.gameObject.SetActive( !sg ); 
  }
}
