/*
 * Runs the shared message panel and the navigation helpers of the menu controller. Each message
 * method lays out the panel through mesajPenSet, which stores the panel id in msjNo and resets the
 * timer sycMs. oneriOnaylandi then acts on msjNo when the player confirms, and msjSonlandir acts
 * on it when the timer expires. Rewarded-video offers store a reason in videoSebebi before
 * requesting the video, and videoIzlendiOnayi or videoKapatildi later act on that reason and reset
 * it to 0. Money changes go through kazanc and are saved with kayitA slot 61. Station trailers are
 * placed in order by istasyonOlusturuldu, yukleriRandomUret and birDorseOlustur, while route
 * arrows come from the three most recent junctions and naviPlus.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class MenuYonet:MonoBehaviour
{
    /// <summary>
    /// Acts on msjNo, the id stored by the last mesajPenSet call. pompaKapat runs first for every
    /// id whenever qq.petrol is above 0, and an id with no branch below does nothing more.
    /// </summary>
    void oneriOnaylandi()
    {
        if (qq.petrol > 0) { pompaKapat(); }
        if (msjNo == 1) { ShowroomCekicileriOlustur(); }
        else if (msjNo == 2) { cekiciAlmaOnaySor(); }
        else if (msjNo == 3) { cekiciAlimiGerceklestir(); }
        else if (msjNo == 9) 
        {
            qq.gorNo = 0;

            // Panel 9 comes from mesajYuktenCay. With a video ready, the player is offered panel
            // 31 in place of the charge; otherwise the cancellation and its memori deduction run
            // at once.
            if (admobObj.videoHazir)
            {
                mesajYukCayVideoOnerisi();
            }
            else
            {
                yuktenCayildi();
            }
        }
        else if (msjNo == 14) 
        {
            mesajCezaVideoOnerisi();
        }
        else if (msjNo == 21) // Oyunu PuanlaInceleme
        {
            // oyunIsmi chooses which of the two store links opens.
            if (oyunIsmi == 0) { urlCagir("https://play.google.com/store/apps/details?id=com.lanrofen.cargosimulatorturkey"); }
            else { urlCagir("https://play.google.com/store/apps/details?id=com.lanrofen.trucksimulatorturkey"); }
        }
        else if (msjNo == 22) // Gizlilik Politikasi
        {
            urlCagir("https://cargosimulatorturkey.example/privacy-policy");
        }
        else if (msjNo == 23)
        {
            customModuSet();
        }
        else if (msjNo == 24)
        {
            yukTeslimiYap(false);
        }
        else if (msjNo == 25)
        {
            videoGelsin(1);
        }
        else if (msjNo == 26)
        {
            videoGelsin(2);
        }
        else if (msjNo == 27)
        {
            videoGelsin(3);
        }
        else if (msjNo == 28)
        {
            // Ids 28 and 29 both use reason 4; only msjSonlandir treats them differently,
            // completing the purchase when panel 29 times out.
            videoGelsin(4);
        }
        else if (msjNo == 29)
        {
            videoGelsin(4);
        }
        else if (msjNo == 30)
        {
            videoGelsin(5);
        }
        else if (msjNo == 31)
        {
            videoGelsin(6);
        }
    }
    /// <summary>
    /// Clears qq.gorNo and closes the panel before the link opens.
    /// </summary>
    void urlCagir(string url) { qq.gorNo = 0; msjKapat(); Application.OpenURL(url); }
    /// <summary>
    /// Zeroes msjNo so the timeout branches in msjSonlandir no longer match this panel; videoSebebi
    /// carries the reason until the video callbacks read it.
    /// </summary>
    void videoGelsin(int vs) { msjNo = 0; qq.gorNo = 0; videoSebebi = vs; msjKapat(); admobObj.admobVideo(); videoBut.gameObject.SetActive(false); }
    /// <summary>
    /// When the timer expires, an unanswered video offer takes its no-video outcome: 27 charges and
    /// repairs, 29 buys, 30 deducts the fine and 31 cancels the load with its charge.
    /// </summary>
    void msjSonlandir() // msjNo aktifken süre dolunca
    {
        sycMs = 3;

        if (msjNo == 27) { onarimBedeliKes(); }

        if (msjNo == 29)
        {
            cekiciAlimiGerceklestir();
        }
        if (msjNo == 30)
        {
            kesintiYap();
        }
        if (msjNo == 31)
        {
            yuktenCayildi();
        }
        if (msjNo == 8 && kazanc < 35000) // Yukun tamamlanmis oldugunun mesaji
        {
            yukMnKon = (int)dikeyiBul(360f);
        }
    }
    void onarimBedeliKes()
    {
        
        // Relies on memori already holding the repair cost; kesintiYap does not set it.
        kesintiYap();
        msjCekiciOnarildi();
    }
    /// <summary>
    /// Subtracts memori from kazanc, saves it and refreshes yukTx7; for example, kazanc 10000 with
    /// memori 498 from KirmiziIsikIhlali becomes 9502.
    /// </summary>
    void kesintiYap()
    {
        kazanc -= memori;
        kayitA(61, kazanc);
        yukTx7.text = string.Empty + sf(kazanc);
    }
    /// <summary>
    /// Only reasons 1, 2, 3, 4 and 6 trigger an outcome. Reason 5, the traffic fine, has no branch,
    /// so finishing that video skips the memori deduction. Each reason from 1 to 6 then sets str to
    /// a label sent to analytics.
    /// </summary>
    public void videoIzlendiOnayi()
    {
        if (videoSebebi == 1) { msjOdulKazandiniz(); }
        if (videoSebebi == 2) { yukTeslimiYap(false); }
        if (videoSebebi == 3) { msjCekiciOnarildi(); }
        if (videoSebebi == 4) { cekiciAlimiGerceklestir(); }
        if (videoSebebi == 6) { yuktenCaymaSonrasi(); }

        if (videoSebebi == 1) { str = "Ödül Videosu"; }
        if (videoSebebi == 2) { str = "Yük Teslim Videosu"; }
        if (videoSebebi == 3) { str = "Onarım Videosu"; }
        if (videoSebebi == 4) { str = "Çekici İndirimi Videosu"; }
        if (videoSebebi == 5) { str = "Trafik Ceza Videosu"; }
        if (videoSebebi == 6) { str = "Yükten cayma Videosu"; }
        analitikMesajGonder(str);
        videoSebebi = 0;
    }
    /// <summary>
    /// Runs when a video is closed without finishing. Reason 3 still repairs, but charges memori
    /// first. Reason 5 charges the fine and reason 6 cancels the load with its charge. Reasons 1, 2
    /// and 4 grant nothing.
    /// </summary>
    public void videoKapatildi()
    {
        if (videoSebebi == 3) { kesintiYap();msjCekiciOnarildi(); }
        if (videoSebebi == 5) { kesintiYap(); }
        if (videoSebebi == 6) { yuktenCayildi(); }
        videoSebebi = 0;
    }
   
    void msjOdulKazandiniz()
    {
        // The reward is a flat 2000, saved together with fuel by kazancYakitKaydet.
        kazanc += 2000;
        kazancYakitKaydet();
        uyariMesajlari(string.Empty, 240, 50);
        mesajMetni(5);
        analitikMesajGonder("VideoReklamIzledi");
    }
    void msjCekiciOnarildi()
    {
        qq.carpmaSay = 6;
        mesajMetni(9);
        // Reuses whatever text str holds at the moment as the notice line.
        uyariMesajlari(str, 240, 50);
    }
    void mesajPuanVerOnerisi()
    {
        // Returns while another panel is open (msjNo > 0), so an open panel is never overwritten.
        if (msjNo > 0) { return; }
        mesajMetni(2);
        mesajButonlariSet(160, -60, true);
        metinKonumu(40, -20, -20, 2);
        mesajPenSet(21, -yan, -300, 560, 240, 4);
    }
    void mesajGizlilikPolitikasi()
    {
        if (msjNo > 0) { return; }
        mesajMetni(1);
        mesajButonlariSet(160, -60, true);
        metinKonumu(40, -20, -20, 2);
        mesajPenSet(22, yan, 300, 560, 240, 4);
    }
    /// <summary>
    /// Sets the fine in memori to 498. With a video ready, panel 14 shows only a confirm button,
    /// and confirming leads to the video offer on panel 30. Without a video, a notice appears and a
    /// new video is requested.
    /// </summary>
    public void KirmiziIsikIhlali()
    {
        memori = 498;
        if (admobObj.videoHazir)
        {
            mesajMetni(13);
            onayBut.gameObject.SetActive(true);
            msjKapaBut.gameObject.SetActive(false);
            onayBut.localPosition = new Vector3(350, 0, 0);
            mesajPenSet(14, 0, 240, 800, 90, 4);
            // Set after mesajPenSet, which zeroes sycMs; in this order the -100 takes effect.
            sycMs = -100;
        }
        else
        {
            mesajMetni(14);
            mesajButKapat();
            mesajPenSet(14, 0, 240, 800, 60, 6);
            admobObj.RequestRewardBasedVideo();
            sycMs = 0;
        }
        metinKonumu(0, 0, 0, 1);
    }
    void mesajCezaVideoOnerisi()
    {
        qq.gorNo = 0;
        mesajMetni(22);
        mesajButonlariSet(190, -120, true);
        metinKonumu(40, -20, -20, 2);
        mesajPenSet(30, 0, 0, 580, 360, 4);
    }
    void mesajYuktenCay()
    {
        if (msjNo > 0) { return; }
        // The cancel charge is 20% of the freight, truncated; navlun 12345 gives 2469.
        memori = (int)(navlun * 0.2f);
        mesajMetni(16);
        mesajButonlariSet(180, -110, true);
        metinKonumu(40, -50, 156, 1);
        mesajPenSet(9, -yan*0.5f, -300, 600, 370, 4);
    }
    void mesajYukCayVideoOnerisi()
    {
        mesajMetni(23);
        mesajButonlariSet(180, -110, true);
        metinKonumu(40, -50, 156, 1);
        mesajPenSet(31, 0, 0, 600, 370, 4);
    }
    /// <summary>
    /// The charge comes from memori, which mesajYuktenCay set. sycMs 120 overrides the 100 set by
    /// uyariMesajlari because it comes later.
    /// </summary>
    void yuktenCayildi()
    {
        msf = 10;
        gelKavNo = -10;
        
        kesintiYap();
        uyariMesajlari(basliklar(4), 200, 100);
         
        onayBut.gameObject.SetActive(false);
        sycMs = 120;

        yuktenCaymaSonrasi();
    }
    /// <summary>
    /// Clears the load (yukNo -1, saved in slot 52) and its damage (slot 67). It parks the route
    /// arrow and the target marker 1000 units up, out of view. Reason 6 in videoIzlendiOnayi
    /// reaches this directly, without the charge.
    /// </summary>
    void yuktenCaymaSonrasi()
    {
        yukNo = -1;

        kayitA(52, yukNo);
        qq.hasar = 0;
        kayitA(67, 0);
        
        yukBilgisiSet();
        yukcayButonuSet();

        kavNaviOku.position = Vector3.up * 1000;
        hedefSehir.localPosition = Vector3.up * 1000;

        // The delivery slot exists only while a station is built, since istasyonOlusturuldu
        // renames it.
        if (GameObject.Find("TeslimSlotu")) { yuklemeYeriSet(memorYerNo); }

        DorseTutBirak(2);
    }
    /// <summary>
    /// Close sits at -x and confirm at +x on the same y, so a negative x swaps their sides, as
    /// mesajYeniBirYukAldiniz does with -210.
    /// </summary>
    void mesajButonlariSet(int x, int y, bool akt)
    {
        msjKapaBut.gameObject.SetActive(true);
        msjKapaBut.localPosition = new Vector3(-x, y, 0);
        onayBut.gameObject.SetActive(akt);
        onayBut.localPosition = new Vector3(x, y, 0);
    }
    void mesajButKapat()
    {
        onayBut.gameObject.SetActive(false);
        msjKapaBut.gameObject.SetActive(false);
    } 
    void mesajIstasyonYeri()
    {
        mesajMetni(7);
        mesajButonlariSet(0, -82, false);
        metinKonumu(40, -50, 156, 1);
        mesajPenSet(1, 0, 200, 500, 270, 4);
    }
    void mesajYeniBirYukAldiniz()
    {
        metinA.text = basliklar(7);
        metinB.text = birlesikMetin(1);
        metinC.text = birlestir(yuklemeYeri, teslimYerim, yukAdi, string.Empty + yukTon, sf(navlun), string.Empty);
        mesajButonlariSet(-210, 90, false);
        metinKonumu(70, -50, 156, 1);
        mesajPenSet(8, 0, 0, 520, 260, 4);
        
        analitikMesajGonder("YukAldi");
    }
    void mesajYukTeslimiYapildi(bool tam)
    {
        // Damage is capped at half the freight. With navlun 10000 and qq.hasar 7000, 5000 is
        // deducted and 5000 earned; a full delivery (tam) adds 3000 to make 8000.
        int hasar = Mathf.Clamp(qq.hasar, 0, (int)(0.5f * navlun));
        kazanc += navlun - hasar;
        if (tam) { kazanc += 3000; }
        kayitA(61, kazanc);
        qq.hasar = 0; kayitA(67, 0);
        // Writes the saved values to disk at once, so the payment survives a quit.
        PlayerPrefs.Save();
        string hasarTx = "<color=#ff0000>" + hasar.ToString("### ### ###") + "</color> Tl";
        // A zero amount yields no digits in this format, so a word from sozcukler is shown in its
        // place.
        if (hasar < 1) { hasarTx = sozcukler(1); }
        metinA.text = basliklar(6);
        mesajButonlariSet(-210, 0, false);
        if (tam)
        {
            metinB.text = birlesikMetin(5);
            metinC.text = birlestir(teslimYerim, sf(3000), hasarTx, sf(navlun - hasar), string.Empty, string.Empty);
            metinKonumu(70, -64, 156, 1);
            mesajPenSet(1, 0, 0, 670, 250, 4);
        }
        else
        {
            metinB.text = birlesikMetin(2);
            metinC.text = birlestir(teslimYerim, hasarTx, sf(navlun - hasar), string.Empty, string.Empty, string.Empty);
            metinKonumu(50, -80, 156, 1);
            mesajPenSet(1, 0, 0, 670, 220, 4);
        }

        // Sends distance in whole kilometres: topMt plus saved value 66, divided by 1000.
        analitikIntegerGonder("YukTeslimiKm",(int)((topMt+oku(66))/1000));
    }
    void mesajZorunluYakit()
    {
        // Refills a quarter of the tank and deducts twice its price. With yakDeposu 400 and
        // brFiyat 5 that is 100 L, and 1000 is deducted, while both cost lines show 500.
        ff = yakDeposu * 0.25f;
        qq.yakit = ff;
        kazanc -= (int)(ff * brFiyat * 2);
        kazancYakitKaydet();
        metinA.text = basliklar(8) + "\n\n";
        metinB.text = birlesikMetin(3);
        metinC.text = birlestir(string.Empty + (int)ff + " Lt", (int)(ff * brFiyat) + " TL", (int)(ff * brFiyat) + " TL", string.Empty, string.Empty, string.Empty);
        mesajButonlariSet(0, -86, false);
        metinKonumu(50, -40, 156, 1);
        mesajPenSet(7, 0, 300, 500, 300, 4);
    }
    /// <summary>
    /// Builds a button-free notice as panel 11. sm is applied after mesajPenSet zeroed sycMs, which
    /// sets how long the notice lasts.
    /// </summary>
    void uyariMesajlari(string um, int y, int sm)
    {
        sadeceMetinA(um);
        metinKonumu(0, 0, 0, 1);
        mesajPenSet(11, 0, y, 600, 60, 6);
        sycMs = sm;
        mesajButKapat();
    }

    // metin gonderme scriptleri

    string birlestir(string a, string b, string c, string d, string e, string f)
    {
        // Trailing empty arguments still add newlines, so every result has five line breaks.
        string r = "\n";
        return (a + r + b + r + c + r + d + r + e + r + f);
    }
    /// <summary>
    /// a moves metinA vertically. metinB stays at x -156, and metinC moves to x cx; both share the
    /// y bc. alg 1 aligns metinC left, and any other value aligns it right.
    /// </summary>
    void metinKonumu(int a, int bc, int cx, int alg)
    {
        metinA.transform.localPosition = Vector3.up * a;
        metinB.transform.localPosition = new Vector3(-156, bc, 0);
        metinC.transform.localPosition = new Vector3(cx, bc, 0);
        if (alg == 1) { metinC.alignment = TextAnchor.UpperLeft; } else { metinC.alignment = TextAnchor.UpperRight; }
    }

    /// <summary>
    /// Every panel opens at scale 0.1, with the confirm icon reset to ico[31], its id stored in
    /// msjNo and sycMs zeroed. Callers that need another timer value set sycMs after this call.
    /// </summary>
    void mesajPenSet(int mn, float x, float y, int w, int h, int r)
    {
        onayBut.GetComponent<RawImage>().texture = ico[31];
        msjNo = mn; sycMs = 0;
        msjOlcek = 0.1f; v3 = new Vector3(x, y, 0);
        mnMesaj.localPosition = v3;
        mnMesaj.localScale = Vector3.one * msjOlcek;
        mnMesaj.GetComponent<RawImage>().texture = res[r];
        mnMesaj.GetComponent<RawImage>().rectTransform.sizeDelta = new Vector2(w, h);
    }

    /// <summary>
    /// With yukTon 20, yukMesKm 300 and brFiyat 2, the result is 20*300*2*0.1 + 300*2*8 = 1200 +
    /// 4800 = 6000.
    /// </summary>
    void navlunHesapla()
    {
        navlun = (int)(yukTon * yukMesKm * brFiyat * 0.1f + yukMesKm*brFiyat*8);
    }

    string sf(int g)
    {
        // The format groups digits in threes with spaces, then appends the currency text.
        return string.Empty + g.ToString("### ### ###")+" Tl";
    }

    /// <summary>
    /// Slots in mevcutKav start at -1, which means empty. The junction arrow is built from two blue
    /// cubes, their colliders removed, and parked 1000 units up until needed.
    /// </summary>
    void navigasyonIlklendir()
    {
        mevcutKav = new int[3];
        rotaKavsaklari = new int[10];
        naviYolNo = new int[34];
        naviKavNo = new int[34]; // kaç kavşak sayısı var
        for (int i = 0; i < 3; i++) { mevcutKav[i] = -1; }
        klavuz = GameObject.Find("Klavuz").transform;
        jointOku = GameObject.Find("JointOku").transform;
        jointOku.position = Vector3.up * 1000;
        // When ilkYuk is above 0, jointOku is enlarged and its KamerayaBak component is turned
        // off.
        if (ilkYuk > 0)
        {
            jointOku.localScale = new Vector3(2, 4, 2);
            jointOku.GetComponent<KamerayaBak>().enabled = false;
        }
        map = GameObject.Find("YonetimMerkezi").GetComponent<Harita>();
        mapMan = GameObject.Find("YonetimMerkezi").GetComponent<mapManager>();
        timeMan = GameObject.Find("YonetimMerkezi").GetComponent<GameTimeController>();
        
        GameObject g = new GameObject("kavYonOku1");
        kavNaviOku = g.transform;
        kavNaviOku.position = Vector3.up * 1000;
        g.tag = "Cars";
        GameObject hb = GameObject.CreatePrimitive(PrimitiveType.Cube); hb.transform.localScale = new Vector3(2, 0.5f, 2);
        Destroy(hb.GetComponent<BoxCollider>());
        hb.transform.SetParent(kavNaviOku); hb.transform.localPosition = Vector3.forward * 1.4f;
        hb.transform.localEulerAngles = Vector3.up * 45;
        Renderer hr = hb.GetComponent<Renderer>();
        hr.material.color = Color.blue;
        hb = GameObject.CreatePrimitive(PrimitiveType.Cube); hb.transform.localScale = new Vector3(2, 0.5f, 5);
        Destroy(hb.GetComponent<BoxCollider>());
        hb.transform.SetParent(kavNaviOku); hb.transform.localPosition = -Vector3.forward * 1.5f;
        hr = hb.GetComponent<Renderer>();
        hr.material.color = Color.blue;
    }

    void camSusuYap()
    {
        // Creates a hanging ornament parented to Cekici. Its cube hangs 0.7 below the pivot that
        // CamSusuSallan drives.
        GameObject camSusu = new GameObject("camSusu");
        camSusu.tag = "Untagged";
        camSusu.AddComponent<CamSusuSallan>();
        Transform sus = camSusu.transform;
        sus.SetParent(Cekici);
        sus.localPosition = new Vector3(0, 5, 3);
        GameObject hb = GameObject.CreatePrimitive(PrimitiveType.Cube); hb.transform.localScale = new Vector3(0.5f, 1, 0.5f);
        Destroy(hb.GetComponent<BoxCollider>());
        hb.transform.SetParent(sus); hb.transform.localPosition = Vector3.up * (-0.7f);
        hb.transform.localEulerAngles = Vector3.zero;
        Renderer hr = hb.GetComponent<Renderer>();
        hr.material.color = Color.blue;
    }
    public void istasyonOlusturuldu(int istasyonID)
    {
        

        // At the start, with no load (yukNo -1), this station becomes the loading place.
        if(yukNo==-1) { yuklemeYeriSet(istasyonID); } // ilk defa
        slots = GameObject.Find("Slots").transform;
        // slotSys must be set before yukleriRandomUret, which sizes yukSlotlari from it.
        slotSys = slots.childCount;
        // istasyon nerede?
        string konumKodu = slots.parent.parent.name.Substring(3);
        // The text after the first three characters of the grandparent's name packs road and
        // point; for example, 12045 gives road 12, point 45.
        isYolNo = (int.Parse(konumKodu) / 1000);
        isNokNo = (int.Parse(konumKodu) % 1000);
        isYolLen = map.roadList[isYolNo].pos.Length - 1;
        Vector2 hdf = map.roadList[isYolNo].pos[isNokNo];
        isPos = new Vector3(hdf.x, slots.position.y, hdf.y);
        // Loads are regenerated only when the station differs from the last one, so returning to
        // the same station keeps its trailers and slots.
        if (memorYerNo != istasyonID) // Farklı bir istasyonsa orada ilk defa bulunmusun demektir.
        {
            memorYerNo = istasyonID;
            yukleriRandomUret();
        }
        for(int z = 0; z < slotSys; z++)
        {
            // The slot marked 20 is the delivery slot; it is renamed so GameObject.Find can locate
            // it, and klavuz takes its rotation.
            if (yukSlotlari[z] == 20)
            {
                tesSlotu = slots.GetChild(z).transform; tesSlotu.name = "TeslimSlotu";
                klavuz.eulerAngles = tesSlotu.eulerAngles;
            }
        }
        // Both counters start at -1 because birDorseOlustur increments them before use.
        slotNo = -1; alternatif = -1;
        // A station built again while its trailers are still coming starts the chain over.
        CancelInvoke("birDorseOlustur");
        Invoke("birDorseOlustur", 0.1F);
    }
    void yukleriRandomUret()
    {

        // Creates 4 to 9 trailers. Their types are weighted: 1 at 50%, 2 at 20%, 0 at 10%, 6 at
        // 8%, and 3, 4 and 5 at 4% each.
        dorSys = UnityEngine.Random.Range(4, 10);
        dorseler = new int[dorSys];
        tesYeri = new int[dorSys];
        int r = 0;
        for (int n = 0; n < dorSys; n++)
        {
            r = UnityEngine.Random.Range(0, 100);
            if (r < 4) { r = 3; }
            else if (r < 8) { r = 4; }
            else if (r < 12) { r = 5; }
            else if (r < 20) { r = 6; }
            else if (r < 30) { r = 0; }
            else if (r < 50) { r = 2; }
            else { r = 1; }
            dorseler[n] = r;
        }
        // r steps forward by q (4 to 10) plus n%7 and wraps past 80 by subtracting 80; the current
        // station is skipped. For example, r 75 with q 5 gives 80, then 86, which wraps to 6.
        int f = 0; r = UnityEngine.Random.Range(0, 81);
        int q = UnityEngine.Random.Range(4, 11);
        for (int n = 0; n < 1000; n++)
        {
            r += (q + n % 7);
            if (r > 80) { r = r - 80; }
            if (r != memorYerNo)
            {
                if (f < dorSys)
                {
                    tesYeri[f] = r; f++;
                }
                else
                {
                    n = 1000;
                }
            }
        }

        // slot kadar alani tik, sonra dorse kadar alanı 1 yap digerlerini -1 ile doldur
        yukSlotlari = new int[slotSys];
        for (int i = 0; i < slotSys; i++) { yukSlotlari[i] = -1; }
        // One random slot becomes the delivery slot (20). A walker then moves 1 to 5 slots per
        // step, restarting at 0 past the end, and marks free slots with 1 until dorSys are taken.
        // If there are too few free slots, it stops after 1000 steps with fewer trailers.
        int drs = UnityEngine.Random.Range(0, slotSys); yukSlotlari[drs] = 20;
        r = 0; f = 0;
        for (int n = 0; n < 1000; n++)
        {
            r += UnityEngine.Random.Range(1, 6);
            if (r > slotSys - 1) { r = 0; }
            if (yukSlotlari[r] < 0) { if (f < dorSys) { f++; yukSlotlari[r] = 1; } else { n = 1000; } }
        }

    }
    /// <summary>
    /// Each call handles one slot. A slot marked 1 takes the next trailer index, and the trailer is
    /// placed 0.16 above the slot with a kinematic body. The chain continues every 0.1 s until the
    /// last slot, and stops if slots was destroyed.
    /// </summary>
    void birDorseOlustur()
    {
        slotNo++;
        if (!slots) { return; }
        if (yukSlotlari[slotNo] == 1)
        {
            alternatif++;
            if (dorseler[alternatif] > -1)
            {
                AracYap.DorseYapimiBaslat(alternatif, dorseler[alternatif]);
                obj = GameObject.Find("Dorse" + alternatif).transform;
                obj.SetParent(slots);
                obj.localEulerAngles = slots.GetChild(slotNo).localEulerAngles;
                obj.localPosition = slots.GetChild(slotNo).localPosition + Vector3.up * 0.16F;
                obj.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            }
            else
            {
                // A skipped trailer type moves on to the next slot in the same call, without the
                // delay.
                if (slotNo < (slotSys - 1)) { birDorseOlustur(); return; }
            }
        }
        if (slotNo < (slotSys - 1)) { Invoke("birDorseOlustur", 0.1F); }
    }
    void farModuDegistir()
    {
        // Cycles the mode 0, 1, 2. Moving from 2 back to 0 divides intensity by 1.5 and restores
        // angle 70 and range 200, undoing the mode-2 boost.
        farModu++; if (farModu > 2) { farModu = 0; }
        if (farModu == 0)
        {
            Light fl = farCekici.Find("Spot Light").GetComponent<Light>();
            fl.spotAngle = 70;
            fl.range = 200; fl.intensity /= 1.5F;
            farCekici.gameObject.SetActive(false);
        }
        else if (farModu == 1)
        {
            farCekici.gameObject.SetActive(true);
        }
        else
        {
            farCekici.gameObject.SetActive(true);
            Light fl = farCekici.Find("Spot Light").GetComponent<Light>();
            fl.spotAngle = 65;
            fl.range = 1000; fl.intensity *= 1.5F;
        }
        // The trailer light is switched only while a load is attached (yukNo > -1).
        if (yukNo > -1)
        {
            if (farModu > 0) { farDorse.gameObject.SetActive(true); } else { farDorse.gameObject.SetActive(false); }
        }
        int tm = 0;
        if (farModu == 0) { tm = 24; }
        else if (farModu == 1) { tm = 25; }
        else if (farModu == 2) { tm = 67; }
        farBut.GetComponent<RawImage>().texture = ico[tm];
    }
    void icAydinlatmaAcKapa()
    {
        kabinLambasiCekici.gameObject.SetActive(!kabinLambasiCekici.gameObject.activeSelf);
        // Shows icon 85 when the lamp is on and 84 when it is off.
        if (kabinLambasiCekici.gameObject.activeSelf) { nnn = 85; } else { nnn = 84; }
        buttonR("icAydinlatma", nnn);
    }
    public Transform getFarTransform() { return farCekici; }
    public Transform getKabinLambasiTransform() { return kabinLambasiCekici; }
    // Sinyaller
    void sinyalYak(int sn)
    {
        // Pressing the active signal again turns it off. Values 1 and 2 flash the left lamp, 2 and
        // 3 the right lamp. All lamps are switched off here, and sinyallerYaniyor lights them
        // again on its next flash.
        if (sinyal == sn) { sinyal = 0; } else { sinyal = sn; }

        sinStop = false;
        sagSinCekici.gameObject.SetActive(false);
        solSinCekici.gameObject.SetActive(false);
        if (yukNo > -1)
        {
            sagSinDorse.gameObject.SetActive(false);
            solSinDorse.gameObject.SetActive(false);
        }
        if (sinyal == 0)
        {
            sagSinBut.GetComponent<RawImage>().texture = ico[21];
            solSinBut.GetComponent<RawImage>().texture = ico[21];
        }
    }
    void sinyallerYaniyor()
    {
        ff = 0.4F;
        // Automatic cancel: once qq.cr2 passes -0.4 for signal 1 (or +0.4 for signal 3), sinStop
        // is set. When qq.cr2 comes back within 0.06 of zero, the signal is toggled off.
        if (sinyal == 1) { if (qq.cr2 < -ff) { sinStop = true; } if (qq.cr2 > -0.06F && sinStop) { sinyalYak(sinyal); } }
        if (sinyal == 3) { if (qq.cr2 > ff) { sinStop = true; } if (qq.cr2 < 0.06F && sinStop) { sinyalYak(sinyal); } }
        // On a 25-tick cycle of qq.syc, the lamps and their icons toggle at remainder 1, and the
        // sound call at remainder 18 passes 1 if any tractor lamp is lit, otherwise 2.
        if (qq.syc % 25 == 1)
        {
            if (sinyal > 0 && sinyal < 3) { solSinCekici.gameObject.SetActive(!solSinCekici.gameObject.activeSelf); }
            if (sinyal > 1 && sinyal < 4) { sagSinCekici.gameObject.SetActive(!sagSinCekici.gameObject.activeSelf); }
            if (sinyal == 2 && solSinCekici.gameObject.activeSelf) { renkDegis(dortluBut, Color.red); } else { renkDegis(dortluBut, Color.white); }
            nnn = 21; if (sagSinCekici.gameObject.activeSelf) { nnn = 22; }
            sagSinBut.GetComponent<RawImage>().texture = ico[nnn];
            nnn = 21; if (solSinCekici.gameObject.activeSelf) { nnn = 22; }
            solSinBut.GetComponent<RawImage>().texture = ico[nnn];
            if (yukNo > -1)
            {
                solSinDorse.gameObject.SetActive(solSinCekici.gameObject.activeSelf);
                sagSinDorse.gameObject.SetActive(sagSinCekici.gameObject.activeSelf);
            }
        }
        if (qq.syc % 25 == 18)
        {
            nnn = 2; if (sagSinCekici.gameObject.activeSelf) { nnn = 1; }
            if (solSinCekici.gameObject.activeSelf) { nnn = 1; }
            arcIslet.sinyalSesiVer(nnn);
        }
    }

    void klavyeNavigasyon()
    {
        // Holding LeftControl makes the arrows step junction and target numbers by 10 instead of
        // 1.
        if (Input.GetKey(KeyCode.LeftControl))
        {
            if (Input.GetKeyDown("up")) { kavsakDegis(10); }
            if (Input.GetKeyDown("down")) { kavsakDegis(-10); }
            if (Input.GetKeyDown("right")) { hedefDegis(10); }
            if (Input.GetKeyDown("left")) { hedefDegis(-10); }
        }
        else
        {
            if (Input.GetKeyDown("up")) { kavsakDegis(1); }
            if (Input.GetKeyDown("down")) { kavsakDegis(-1); }
            if (Input.GetKeyDown("right")) { hedefDegis(1); }
            if (Input.GetKeyDown("left")) { hedefDegis(-1); }
        }
        if (Input.GetKeyDown("m")) { naviBirRota(); }
        if (Input.GetKeyDown("n")) { kavsaktaYonBulAlt(); }
    }
    void naviKavsaklari()
    {
        // Nokta gez
        nnn++; if (nnn > 33) { nnn = 0; }
        // nnn cycles 0 to 33 and returns to 0 at a negative entry. Other methods also write nnn,
        // for icon numbers.
        if (naviKavNo[nnn] < 0) { nnn = 0; }
        naviKlv.localPosition = posConvert(kvPos(naviKavNo[nnn]));
    }


    void naviBirRota()
    {
        // Sets a fixed route from junction 1 to target 18 and draws both markers.
        ytsNo = 18;
        gelKavNo = 1;
        hedefSehir.localPosition = posConvert(kvPos(ytsNo));
        cekiciYeri.localPosition = posConvert(kvPos(gelKavNo));
        naviPlus();
    }

    /// <summary>
    /// Leaves the list in str: the first column of each of the node's connections.
    /// </summary>
    void kavsakKomsulari(int kNo)
    {
        int b = cevKavSayisi(kNo);
        str = "Kavşak:" + kNo + " (";
        for (int i = 0; i < b; i++)
        {
            str += (" / " + map.nodeList[kNo].connections[i, 0]);
        }
        str += " )";
    }
    void kavsakDegis(int d)
    {
        gelKavNo += d;
        int a = map.nodeList.GetLength(0);
        // Both overflow directions reset to 0. The cab marker and route update only for a node
        // that has connections.
        if (gelKavNo > a - 1) { gelKavNo = 0; }
        if (gelKavNo < 0) { gelKavNo = 0; }
        if (map.nodeList[gelKavNo].connections != null)
        {
            cekiciYeri.localPosition = posConvert(kvPos(gelKavNo));
            naviPlus();
        }
    }
    void hedefDegis(int d)
    {
        ytsNo += d;
        if (ytsNo < 0) { ytsNo = 0; }
        // Targets stay between 0 and 80, and both overflow directions reset to 0.
        if (ytsNo > 80) { ytsNo = 0; }
        naviPlus();
        hedefSehir.localPosition = posConvert(kvPos(ytsNo));
    }
    void noktalariYaz()
    {

        nviStr = string.Empty;
        for (int i = 0; i < 34; i++)
        {
            // Entries above -2 are added with a "|" separator.
            if (naviKavNo[i] > -2) { nviStr += ("|" + naviKavNo[i]); }
        }
    }

    // Navigasyon Fonksiyonları ------------------------------
    public void kavsakOlusturuldu(int nodNo)
    {
        // Three-slot ring of the junctions built most recently; after 5, 7 and 9, building 11
        // overwrites slot 0.
        if (mki > 2) { mki = 0; }
        mevcutKav[mki] = nodNo; mki++;
    }

    void trakyaCizgisi()
    {
        // tcA is 0.75 of the way to kvPos(16) and 0.25 toward kvPos(58); tcB does the same with 33
        // and 76. These two points form the dividing line that karsiTaraf tests.
        tcA = (kvPos(16) + kvPos(58)) / 2;
        tcA = (kvPos(16) + tcA) / 2;
        tcB = (kvPos(33) + kvPos(76)) / 2;
        tcB = (kvPos(33) + tcB) / 2;
    }

    

    void naviPlus()
    {
        // If start and target lie on opposite sides of the dividing line, the route is computed to
        // junction 40 first. Once the cab is at 40 the real target is used. ytsNo is restored
        // afterwards in every case.
        int hedefimiz = ytsNo;
        bool karsidaMiyim = karsiTaraf(kvPos(gelKavNo), kvPos(ytsNo));
        if (karsidaMiyim && gelKavNo!=40) { ytsNo = 40; }

        kavsaktaYonBul();
        if (gelKavNo==ytsNo) { ytsNo = hedefimiz; kavsaktaYonBul(); }
        ytsNo = hedefimiz;
    }
    bool karsiTaraf(Vector2 n1, Vector2 n2)
    {
        // Uses the sign of the 2D cross product of the line direction and each point's offset from
        // tcA. Mathf.Sign returns 1 for 0, so a point exactly on the line counts as the positive
        // side.
        int sgn1 = (int)Mathf.Sign((tcB.x - tcA.x) * (n1.y - tcA.y) - (tcB.y - tcA.y) * (n1.x - tcA.x));
        int sgn2 = (int)Mathf.Sign((tcB.x - tcA.x) * (n2.y - tcA.y) - (tcB.y - tcA.y) * (n2.x - tcA.x));
        if (sgn1 != sgn2) { return true; }
        return false;
    }
    float yon360(Vector2 n1, Vector2 n2)
    {
        // Gives a bearing clockwise from +y: offset (1,0) gives 90, (0,-1) gives 180, and (-1,0)
        // gives -90, which becomes 270.
        Vector2 n = n2 - n1;
        float a = Mathf.Atan2(n.x, n.y) * Mathf.Rad2Deg;
        if (a < 0) { a += 360; }

        return a;
    }

    void kavsakKontroluYap()
    {
        int mnNo = 0;
        float enYm = 1000;
        for (int i = 0; i < 3; i++)
        {
            if (mevcutKav[i] > -1)
            {
                // Picks the nearest stored junction closer than 1000. A slot farther than 10000 is
                // cleared. Directions are recalculated only when the nearest junction changes and
                // a load is carried.
                ff = cekiciyeMesafe(kvPos(mevcutKav[i]));
                if (ff > 10000) { mevcutKav[i] = -1; }
                if (ff < enYm) { enYm = ff; mnNo = mevcutKav[i]; }
            }
        }
        if (enYm < 999)
        {
            if (gelKavNo != mnNo)
            {
                gelKavNo = mnNo;
                if (yukNo > -1) { tumKavsaklardaYonVer(); }
            }
        }
    }
    void tumKavsaklardaYonVer()
    {
        // Routing runs first; when it ends at the target, the arrow is aimed at the final stop
        // before konumlaYonlendir.
        naviPlus(); // oturduğu yerde  buluyor
        if (gelKavNo == ytsNo)
        {
            sonKavsaktaOkYonu();
        }
        konumlaYonlendir();
    }
    void sehirKavsaklarindaYonVer()
    {
        // Only junctions numbered below 81 get arrow directions.
        if (gelKavNo < 81)
        { sonKavsaktaOkYonu(); konumlaYonlendir(); }

    }
    void sonKavsaktaOkYonu()
    {
        // With a station built, the arrow turns to the end of its road nearest the current
        // junction: the first point if within 20 units, otherwise the last. Without one, it turns
        // to the stationList position.
        if (slots) // gideceğin yer burası
        {
            istasyonaDondur = false;
            donNokta = map.roadList[isYolNo].pos[0];
            if (Vector2.Distance(kvPos(gelKavNo), donNokta) > 20)
            {
                donNokta = map.roadList[isYolNo].pos[isYolLen];
            }
        }
        else // gideceğin yer yalnızca bir yol ucu
        {
            istasyonaDondur = true;
            donNokta = stationList[gelKavNo].pos;
        }
    }
}
