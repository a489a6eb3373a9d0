/*
 * Runs several menu modes of a truck game, switched through integer screen codes on qq (ekrNo,
 * gorNo): part customization, a showroom of random trucks, trailer/load choice, a fuel pump panel,
 * a minimap and an animated message panel. In customization, cusNo picks a part slot, each
 * next/previous call on cusCont returns a price, and fiyatiGoster turns that price into text and
 * button visibility. The showroom and load browsing share the alternatif index, and many methods
 * reuse the obj transform and the ff float as scratch, so later steps read what earlier ones left
 * there. platformYap must run before anything that uses cusCont or cusCekici, and
 * customMerkeziKapat moves the customized parts back onto Cekici before it destroys the gallery
 * truck.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public partial class MenuYonet : MonoBehaviour{
	
//CUSTOM#########################################################################
	void camPozisyonlar(){
		// tr starts as kto, so slots 12, 13 and any unmatched cusNo copy kto's own pose and leave
		// the camera where it is.
		Transform tr = kto;
		if(cusNo == 1){
			tr = cusCont.ruzgarlikTransform();
		}else if(cusNo == 2){
			tr = cusCont.korumalikTransform();
		}else if(cusNo == 3){
			tr = cusCont.yaziCamUstuTransform();
		}else if(cusNo == 4){
			tr = cusCont.yaziCamAltiTransform();
		}else if(cusNo == 5){
			tr = cusCont.aydinlatmaTavanTransform();
		}else if(cusNo == 6){
			tr = cusCont.aydinlatmaTamponTransform();
		}else if(cusNo == 7){
			tr = cusCont.aynaKromTransform();
		}else if(cusNo == 8){
			tr = cusCont.farTransform();
		}else if(cusNo == 9){
			tr = cusCont.icAksesuarCam1Transform();
		}else if(cusNo == 10){
			tr = cusCont.icAksesuarCam2Transform();
		}else if(cusNo == 11){
			tr = cusCont.icAksesuarCamPerdeTransform();
		}else if(cusNo == 14){
			tr = cusCont.icAydinlatmaTransform();
		}		
		
		qq.camModu = 5;
		qq.camTac = false;
		kto.position = tr.position;
		kto.eulerAngles = tr.eulerAngles;
		
		// Slots 3 and 4 are text slots: the buy button is always shown, and the input field
		// appears, filled with the stored text, only when the current choice index is above 0.
		if(cusNo == 3){
			customAlBut.gameObject.SetActive(true);
			if(cusCont.getCurrentYaziCamUstu() > 0){
				inputField.text = cusCont.getCurrentYaziCam1();
				inputField.gameObject.SetActive(true);
			}else{
				inputField.gameObject.SetActive(false);
			}
		}else if(cusNo == 4){
			customAlBut.gameObject.SetActive(true);
			if(cusCont.getCurrentYaziCamAlti() > 0){
				inputField.text = cusCont.getCurrentYaziCam2();
				inputField.gameObject.SetActive(true);
			}else{
				inputField.gameObject.SetActive(false);
			}
		}else{
			inputField.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Only slots 3 and 4 write the field's text to cusCont; any other cusNo ignores the edit.
	/// </summary>
	void DegerDegisti(){
		if(cusNo == 3){
			cusCont.setCurrentYaziCam1(inputField.text);
		}else if(cusNo == 4){
			cusCont.setCurrentYaziCam2(inputField.text);
		}
	}

	/// <summary>
	/// A cusNo outside 1–14 keeps the old cusFiyati, yet the display is still refreshed.
	/// </summary>
	void customNext(){
		if(cusNo == 1){
			cusFiyati = cusCont.nextRuzgarlik();
		}else if(cusNo == 2){
			cusFiyati = cusCont.nextKorumalik();
		}else if(cusNo == 3){
			cusFiyati = cusCont.nextYaziCamUstu();
		}else if(cusNo == 4){
			cusFiyati = cusCont.nextYaziCamAlti();
		}else if(cusNo == 5){
			cusFiyati = cusCont.nextAydinlatmaTavan();
		}else if(cusNo == 6){
			cusFiyati = cusCont.nextAydinlatmaTampon();
		}else if(cusNo == 7){
			cusFiyati = cusCont.nextAynaKrom();
		}else if(cusNo == 8){
			cusFiyati = cusCont.nextFar();
		}else if(cusNo == 9){
			cusFiyati = cusCont.nextIcAksesuar1();
		}else if(cusNo == 10){
			cusFiyati = cusCont.nextIcAksesuar2();
		}else if(cusNo == 11){
			cusFiyati = cusCont.nextIcAksesuarPerde();
		}else if(cusNo == 12){
			cusFiyati = cusCont.nextKorna();
		}else if(cusNo == 13){
			cusFiyati = cusCont.nextSuspansiyon();
		}else if(cusNo == 14){
			cusFiyati = cusCont.nextIcAydinlatma();
		}
		fiyatiGoster();
	}

	void customPreview(){
		if(cusNo == 1){
			cusFiyati = cusCont.previousRuzgarlik();
		}else if(cusNo == 2){
			cusFiyati = cusCont.previousKorumalik();
		}else if(cusNo == 3){
			cusFiyati = cusCont.previousYaziCamUstu();
		}else if(cusNo == 4){
			cusFiyati = cusCont.previousYaziCamAlti();
		}else if(cusNo == 5){
			cusFiyati = cusCont.previousAydinlatmaTavan();
		}else if(cusNo == 6){
			cusFiyati = cusCont.previousAydinlatmaTampon();
		}else if(cusNo == 7){
			cusFiyati = cusCont.previousAynaKrom();
		}else if(cusNo == 8){
			cusFiyati = cusCont.previousFar();
		}else if(cusNo == 9){
			cusFiyati = cusCont.previousIcAksesuar1();
		}else if(cusNo == 10){
			cusFiyati = cusCont.previousIcAksesuar2();
		}else if(cusNo == 11){
			cusFiyati = cusCont.previousIcAksesuarPerde();
		}else if(cusNo == 12){
			cusFiyati = cusCont.previousKorna();
		}else if(cusNo == 13){
			cusFiyati = cusCont.previousSuspansiyon();
		}else if(cusNo == 14){
			cusFiyati = cusCont.previousIcAydinlatma();
		}
		fiyatiGoster();
	}

	/// <summary>
	/// Builds the price line from cusFiyati: a positive price gives word 8 plus the formatted
	/// price, with word 9 added when it exceeds kazanc; 0 gives word 10, -1 gives word 11, and
	/// other negatives such as -2 leave it empty. Example: kazanc 1000 and price 1500 give
	/// sozcukler(8)+sf(1500)+sozcukler(9), and the button is hidden.
	/// </summary>
	void fiyatiGoster(){
		string m = string.Empty;

		if(cusFiyati > 0){
			m = sozcukler(8);
		}
		if(cusFiyati>0 && cusFiyati>kazanc){
			m += sf(cusFiyati) + sozcukler(9);
		}else if(cusFiyati>0){
			m += sf(cusFiyati);
		}else if(cusFiyati == 0){
			m = sozcukler(10);
		}else if(cusFiyati == -1){
			m = sozcukler(11);
		}
		// The test also holds for 0, -1 and -2, so the suspension note shows for those codes too.
		if(cusNo == 13 && cusFiyati<kazanc){
			m += "\n<color=#ffff00>" + yayAciklama + "</color>";
		}

		cusText.text = m;
		
		// Slots 3 and 4 keep the button visible even when the price is too high, 0 or -2; every
		// other slot hides it in those cases.
		if(cusFiyati>kazanc || cusFiyati==0 || cusFiyati==-2){
			if(cusNo != 3 && cusNo != 4){
				customAlBut.gameObject.SetActive(false);
			}else{
				customAlBut.gameObject.SetActive(true);
			}			
		}else{
			customAlBut.gameObject.SetActive(true);
		}

		if(cusNo == 3){
			if(cusCont.getCurrentYaziCamUstu() > 0){
				inputField.text = cusCont.getCurrentYaziCam1();
				inputField.gameObject.SetActive(true);
			}else{
				inputField.gameObject.SetActive(false);
			}
		}else if(cusNo == 4){
			if(cusCont.getCurrentYaziCamAlti() > 0){
				inputField.text = cusCont.getCurrentYaziCam2();
				inputField.gameObject.SetActive(true);
			}else{
				inputField.gameObject.SetActive(false);
			}
		}else{
			inputField.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// yaylan 1 starts the rise phase of customPrefYaylan; damp is scaled by 0.97, so dampVal 1
	/// keeps 97% of the speed each step.
	/// </summary>
	public void suspansiyonAyariDegistir(float dampVal, float yayBoyuVal, string yayAciklamaVal){
		yaylan = 1;
		damp = dampVal * 0.97f;
		yayAciklama = yayAciklamaVal;
		yayBoyu = yayBoyuVal;
	}


	/// <summary>
	/// Returns early while another message is open (msjNo above 0), so an open panel is never
	/// replaced.
	/// </summary>
	void customMenuyeGecOnerisi(){
		if(msjNo > 0){
			return;
		}
		mesajMetni(3);
		
		mesajButonlariSet(180, -64, true);
		metinKonumu(10, -20, -20, 2);
		mesajPenSet(23, yan*0.5f, -300, 580, 240, 4);
	}

	/// <summary>
	/// platformYap must come after the menu switch, because it sets cusCont and cusCekici, which
	/// the customization methods rely on.
	/// </summary>
	void customModuSet(){
		qq.ekrNo = 19;
		qq.gorNo = 107;
		timeMan.modDegis(false);
		msjKapat();
		customMenuyeGec(true);
		platformYap();
		videoReklamiKontrol();
	}

	/// <summary>
	/// When no video is ready, the button is hidden and a new one requested; it becomes visible
	/// only on a later call.
	/// </summary>
	void videoReklamiKontrol(){
		if(admobObj.videoHazir){
			videoBut.gameObject.SetActive(true);
		}else{
			videoBut.gameObject.SetActive(false);
			admobObj.RequestRewardBasedVideo();
		}
	}

	/// <summary>
	/// The new truck is found by the name "GalCekici"+qq.arac, so it must be the only object with
	/// that name. Its z is set to -prfPos.z, cancelling the prefab's offset along z, and y is -100.
	/// </summary>
	void platformYap(){
		AracYap.GaleriCekicisiYap(qq.arac, renkNo);
		cusCekici = GameObject.Find("GalCekici"+qq.arac).transform;
		cusCekici.tag = "Cars";
		cusCekici.localEulerAngles = Vector3.zero;
		prfPos = cusCekici.GetComponentInChildren<KamyonNitelikleri>().prefabKonumu;
		cusCekici.localPosition = new Vector3(0, -100, -prfPos.z);
		cusCont = cusCekici.GetComponentInChildren<CustomPartsController>();
		cusCont.kaydaDon();
		kto.SetParent(null);
		kto.tag = "Cars";
		cusPref = cusCekici.GetComponentInChildren<KamyonNitelikleri>().transform;
		carSetParent(Cekici);
		anaBakis();
	}

	/// <summary>
	/// Rise phase (yaylan 1): posY moves 10% toward 1.5×yayBoyu each call, e.g. yayBoyu 1 gives
	/// 0.15, 0.285, 0.4065…, and the phase ends once posY passes yayBoyu. Any other yaylan runs a
	/// damped spring: speed gains -0.02×posY, is multiplied by damp, and is added to posY.
	/// </summary>
	void customPrefYaylan(){
		if(yaylan == 1){
			hizY = 0;
			posY = Mathf.LerpUnclamped(posY, yayBoyu*1.5f, 0.1f);
			if(posY > yayBoyu){
				yaylan = 2;
			}
		}else{
			hizY -= 0.02f * posY;
			hizY *= damp;
			posY += hizY;
		}
		// The prefab rises by half of posY and tilts -7 degrees per unit of posY about its x axis.
		cusPref.localPosition = prfPos + (Vector3.up * posY * 0.5f); 
		cusPref.localEulerAngles = Vector3.right * -posY *7; 
	}

	/// <summary>
	/// Finds the object named "car", puts it under tr and zeroes its local position.
	/// </summary>
	void carSetParent(Transform tr){
		Transform carTransform = GameObject.Find("car").transform;
		carTransform.SetParent(tr);
		carTransform.localPosition = Vector3.zero;
	}

	void anaBakis(){
		qq.camTac = true;
		qq.camModu = 4;
		butonRenkReset();
		kto.position = cusCekici.position;
		kto.eulerAngles = Vector3.zero;
	}

	/// <summary>
	/// Order matters: cusCont is moved onto Cekici, replacing the destroyed old controller, before
	/// cusCekici is destroyed; otherwise it would be destroyed with the gallery truck.
	/// </summary>
	void customMerkeziKapat(){
		yaylan = 0;
		kameraCekiciye();
		carSetParent(kto);
		Transform eskiParcaTr = Cekici.GetComponentInChildren<CustomPartsController>().transform;
		Transform parTr = eskiParcaTr.parent ;
		Destroy(eskiParcaTr.gameObject);
		cusCont.transform.SetParent(parTr);
		cusCont.transform.localPosition = Vector3.zero;
		cusCont.transform.localEulerAngles = Vector3.zero;
		cusCont.kayitlilariCagirGereksizleriSil();
		if(farModu == 2){
			farModu = 1;
		}
		// Renaming the highlighted button to "abc" stops later Find calls from returning it again.
		if(GameObject.Find("SeciliButon1")){
			GameObject oldBut = GameObject.Find("SeciliButon1");
			oldBut.name = "abc";
			renkDegis(oldBut.transform, Color.white);
		}
		customMenuyeGec(false);
		Destroy(cusCekici.gameObject);
		qq.ekrNo = 11;
		// gorNo becomes 104 only after 0.1 s, via camDisari.
		Invoke("camDisari", 0.1f);
		timeMan.modDegis(true);
	}

	void camDisari(){
		qq.gorNo = 104;
	}

	/// <summary>
	/// The custom and map panels always show opposite states, and an interstitial is requested on
	/// both switches.
	/// </summary>
	void customMenuyeGec(bool cs){
		mnCustom.gameObject.SetActive(cs);
		mnHarita.gameObject.SetActive(!cs);
		interstitialGoster();
	}

	void butonRenkReset(){
		if(GameObject.Find("SeciliButon")){
			GameObject oldBut = GameObject.Find("SeciliButon");
			oldBut.name = "abc";
			renkDegis(oldBut.transform, Color.white);
		}
	}

//######################################
	void alternatifDegis(int d){
		if( qq.ekrNo == 13){
			alterYukGoster(d);
		}
		if(qq.ekrNo == 18){
			galerideCekiciSecM13(d);
		}
	}

	void bunuAlacagim(){
		if( qq.ekrNo == 13){
			buDorseYukuAlayim();
		}
		if(qq.ekrNo == 18){
			bunuSatinalM2();
		}
	}

	void oyunSahnesineDon(){
		oyuSahnesiSet();
		kameraCekiciye();
		qq.elFreni = false;
		timeMan.modDegis(true);
	}

	void kameraCekiciye(){
		kto.SetParent(Cekici);
		kto.tag = "Untagged";
		kto.localEulerAngles = Vector3.zero;
		kto.localPosition = Cekici.GetComponentInChildren<KamyonNitelikleri>().camPos;
	}

	void oyuSahnesiSet(){
		qq.ekrNo = 12;
		qq.gorNo = 104;
		msjKapat();
		qq.prsGor[2] = 2;
		mnOyun.gameObject.SetActive(true);
		mnGaleri.gameObject.SetActive(false);
	}

	void secimModuSet(int en, bool galeri){
		qq.ekrNo = en;
		qq.gorNo = 107;
		kto.SetParent(null);
		kto.tag = "Cars";
		mnOyun.gameObject.SetActive(false);
		mnGaleri.gameObject.SetActive(galeri);
		onayBut.gameObject.SetActive(false);
	}

	/// <summary>
	/// kto faces opposite to obj, one unit above it and fw units along obj's forward. localPosition
	/// acts as a world position here because secimModuSet has already unparented kto.
	/// </summary>
	void ktoPosSet(float fw){
		kto.eulerAngles = obj.eulerAngles + (Vector3.up * 180f);
		kto.localPosition = obj.position + Vector3.up + (obj.forward * fw) ;
	}

	/// <summary>
	/// Shows message 8 only when no message is open, qq.start is 3, the screen is 12 and vitesYonu
	/// is not negative.
	/// </summary>
	public void GaleriyiGezMsj1(){
		if(msjNo > 0){
			return;
		}
		if(qq.start != 3){
			return;
		}
		if(qq.ekrNo != 12){
			return;
		}
		if(qq.vitesYonu < 0){
			return;
		}

		mesajMetni(8);
		mesajButonlariSet(180, -60, true);
		metinKonumu(40, -20, -20, 2);
		mesajPenSet(1, 0, 0, 560, 240, 4);
	}

	/// <summary>
	/// Renaming "Showroom" to "GaleriTamam" makes the trucks spawn once; later calls skip the loop
	/// and reuse galCekNo.
	/// </summary>
	void ShowroomCekicileriOlustur(){
		if(qq.start == 3){
			motorCalistir();
		}
		timeMan.modDegis(false);
		if(GameObject.Find("Showroom")){
			Transform sh = GameObject.Find("Showroom").transform;
			sh.name = "GaleriTamam";
			int cocuk = sh.childCount;
			galCekNo = new int[cocuk];
			int gs = AracYap.Araclar.Length;
			for(int i=0; i<cocuk ; i++){
				// Integer Random.Range excludes gs, so the index is 0..gs-1; the same truck can be
				// drawn for several slots.
				int no = UnityEngine.Random.Range(0, gs);
				galCekNo[i] = no;
				AracYap.GaleriCekicisiYap(no, -1);
				Transform g = GameObject.Find("GalCekici"+no).transform;
				// Renaming frees the "GalCekici"+no name before the next Find, which matters when
				// the same index is drawn twice.
				g.name = "GlCekici"+i;
				g.SetParent(sh.GetChild(i));
				g.localPosition = Vector3.up*0.35f;
				g.localEulerAngles = Vector3.zero;

				obj = Instantiate(golge, g);
				obj.SetParent(sh);
				obj.localPosition += Vector3.up * -0.62f + Vector3.right*0.2f;
				obj.localScale = new Vector3(2.7f, 5.2f, 1);
			}
		}
		secimModuSet(18, true);
		alternatif = 0;
		galerideCekiciSecM13(0);
		interstitialGoster();
		analitikMesajGonder("GaleriyeGirdi");
	}
//######################################
	
	void galerideCekiciSecM13(int d){
		alternatif += d;
		if(alternatif < 0){
			alternatif = galCekNo.Length-1;
		}
		if(alternatif > galCekNo.Length-1){
			alternatif = 0;
		}
		obj = GameObject.Find("GlCekici"+alternatif).transform;
		KamyonNitelikleri kn = obj.GetComponentInChildren<KamyonNitelikleri>();
		arFiyati = kn.aracFiyati;
		string color1 = "<color=#00ff00>";
		string pstr = string.Empty + arFiyati.ToString("### ### ###") + "</color>";
		if(kazanc + mevArcDegeri <= arFiyati * 0.95f){
			pstr = "<color=#ff0000>" + pstr;
		}else{
			pstr = color1 + pstr;
		}
		pstr += " TL";
		metinA.text = color1 + kn.marka + " "+ kn.model + "</color>";
		metinB.text = sozcukler(2);
		metinC.text = color1 + kn.aracGucu + "</color> HP\n" + pstr;
		ktoPosSet(3f);
		mesajButKapat();
		metinKonumu(20, -90, 156, 1);
		mesajPenSetG(360, 160);
	}

	/// <summary>
	/// msjNo 13 selects msjAnimas4; the panel starts at scale 0.1 and 600 units up.
	/// </summary>
	void mesajPenSetG(int w, int h){
		msjNo = 13;
		sycMs = 0;
		msjOlcek = 0.1f;
		transPos(mnMesaj, 0, 600);
		mnMesaj.GetComponent<RawImage>().texture = res[4];
		mnMesaj.GetComponent<RawImage>().rectTransform.sizeDelta = new Vector2(w, h); 
	}

	/// <summary>
	/// With a video ready the purchase needs only 95% of the price, e.g. 95000 for 100000; without
	/// one it needs the full price, and a video is requested.
	/// </summary>
	void bunuSatinalM2(){
		if(admobObj.videoHazir){
			if(kazanc + mevArcDegeri >= arFiyati *0.95f){
				cekiciyiSatinalM2();
			}else{
				paraYetersiz();
			}
		}else{
			if(kazanc + mevArcDegeri >= arFiyati){
				cekiciyiSatinalM2();
			}else{
				paraYetersiz();
			}
			admobObj.RequestRewardBasedVideo();
		}
	}

	/// <summary>
	/// acikla is negative after a 95% purchase, e.g. 95000-100000 gives -5000.
	/// </summary>
	void cekiciyiSatinalM2(){
		string acikla = sf(kazanc + mevArcDegeri  - arFiyati);
		mesajButonlariSet(190, -100, true);
		metinA.text = basliklar(9);
		metinB.text = birlesikMetin(4);
		metinC.text = birlestir(sf(kazanc), sf(mevArcDegeri), sf(arFiyati), acikla , string.Empty, string.Empty);
		metinKonumu(100, -10, -20, 2);
		mesajPenSet(2, 0, 100, 520, 320, 4);
	}

	void paraYetersiz(){
		metinA.text = basliklar(10);
		mesajButonlariSet(0,-100, false);
		metinB.text = birlesikMetin(4);
		metinC.text = birlestir(sf(kazanc), sf(mevArcDegeri), sf(arFiyati), "-", string.Empty, string.Empty);
		metinKonumu(100, -10, -20, 2);
		mesajPenSet(2, 0, 100, 520, 320, 4);
	}

	void cekiciAlmaOnaySor(){
		qq.gorNo = 0;
		if(admobObj.videoHazir){
			if(kazanc + mevArcDegeri < arFiyati){
				// memori holds the shortfall, e.g. 100000-(60000+35000) = 5000.
				memori = arFiyati - (kazanc + mevArcDegeri) ;
				mesajMetni(19);
				mesajPenSet(28, 0, 100, 600, 320, 4);
			}else{
				mesajMetni(20);
				mesajPenSet(29, 0, 100, 600, 320, 4);
			}
		}else{
			mesajMetni(21);
			mesajPenSet(3, 0, 100, 600, 320, 4);
			admobObj.RequestRewardBasedVideo();
		}
		metinA.transform.localPosition = Vector3.up * 40;
	}

	void cekiciAlimiGerceklestir(){
		qq.gorNo = 0;
		if(yukNo > -1){
			obj = GameObject.Find("DorseYuk").transform;
			Destroy(obj.gameObject);
		}
		kto.SetParent(null);
		kto.tag = "Untagged";
		Transform carTransform = GameObject.Find("car").transform;
		carTransform.SetParent(null);
		obj = GameObject.Find("GaleriTamam").transform;
		// ran is 0..13, so the car is placed at one of 14 spots 3.58 apart, forward offsets -6.32
		// to 40.22.
		int ran = UnityEngine.Random.Range(0,14);
		ff = ran*3.58f;
		carTransform.position = (obj.position) + (obj.right * 32f) + (obj.forward * (-6.32f + ff)) + (Vector3.up*0.7f);
		carTransform.eulerAngles = obj.eulerAngles + Vector3.up * 74f;
		Cekici.GetComponentInChildren<CustomPartsController>().kayitlariSifirla();
		Destroy(Cekici.gameObject);
		obj = GameObject.Find("GlCekici"+alternatif).transform;
		// Color is read from the chosen showroom truck before being saved under key 70.
		renkNo = obj.GetComponentInChildren<KamyonNitelikleri>().renkOku();
		kayitA(70, renkNo);
		// kazanc gains the old truck's value and loses the price; with videoSebebi 4 it gets 5%
		// back, truncated, so 60000+35000-100000+5000 = 0.
		kazanc += mevArcDegeri;
		kazanc -= arFiyati;

		if(videoSebebi == 4){
			kazanc += (int) (arFiyati * 0.05f);
		}

		kayitA(61, kazanc);
		qq.arac = galCekNo[alternatif];
		kayitA(50, qq.arac);
		sycMs = 1000;
		
		// The value stored in 66 takes on the sum of 65 and 66, and 65 (and the new truck's
		// distance) is then set to zero.
		int usk = oku(65) + oku(66);
		kayitA(65, 0);
		topMt = 0;
		kayitA(66, usk);
		
		PlayerPrefs.Save();
		timeMan.modDegis(true);
		msjKapat();
		// KapanisGibiAc runs at 0.1 s and oyuSahnesiSet at 0.23 s, after the prefs are saved.
		Invoke("KapanisGibiAc", 0.1f);
		Invoke("oyuSahnesiSet", 0.23f);
		analitikIntegerGonder("YeniCekiciAldi", qq.arac);
	}

//##################################
	void yukButGorevleri(){
		qq.elFreni = true;
		if(yukNo < 0){
			yukSecModunaGec();
		}else{
			yukTeslimOnerisi();
		}
		
	}
//################################
	void yukTeslimOnerisi(){
		qq.gorNo = 0;
		if(admobObj.videoHazir){
			kolayTeslimVideoOnerisi();
		}else{
			kolayTeslimOnerisi();
		}
	}

	void kolayTeslimOnerisi(){
		mesajMetni(17);
		
		mesajButonlariSet(200, -180, true);
		metinKonumu(40, -20, -20, 2);
		mesajPenSet(24, yan, 300, 700, 500, 4);
	}

	void kolayTeslimVideoOnerisi(){
		mesajMetni(18);
		
		mesajButonlariSet(200, -150, true);
		metinKonumu(40, -20, -20, 2);
		mesajPenSet(26, yan, 300, 650, 400, 4);
	}
//######################

	void yukSecModunaGec(){
		dirBegin = false;
		mesajButKapat();
		alternatif = 0;
		secimModuSet(13, true);
		alterYukGoster(0);
		jointOku.gameObject.SetActive(false);
	}

	/// <summary>
	/// Entries whose dorseler value is negative are skipped by recursing in the same direction, and
	/// d 0 becomes 1. Example: {2,-1,5} from 0 with d 1 lands on 2.
	/// </summary>
	void alterYukGoster(int d){
		alternatif += d;
		if(alternatif > dorSys-1){
			alternatif = 0;
		}
		if(alternatif < 0){
			alternatif = dorSys-1;
		}
		qq.drsId = alternatif;
		drsTipId = dorseler[alternatif];
		if(drsTipId < 0){
			if(d == 0){
				d = 1;
			}
			alterYukGoster(d);
			return;
		}
		obj = GameObject.Find("Dorse"+alternatif).transform;
		yukDatasi( obj, tesYeri[alternatif] );
		ktoPosSet(7);
		mesajAlternatifYuk2();
	}

	void mesajAlternatifYuk2(){
		mesajMetni(15);
		metinKonumu(-10, 0, 156, 1);
		mesajPenSetG(750, 160);
	}

	void buDorseYukuAlayim(){
		// obj must still be the trailer set by alterYukGoster; the hitch point lies half its
		// length minus 1 ahead, e.g. length 12 gives 5.
		ff = obj.GetComponentInChildren<DorseNitelikleri>().dorseBoyu * 0.5f;
		qq.dorBagPos = obj.position + obj.forward * (ff-1f);
		jointOku.gameObject.SetActive(true);
		jointOku.localScale = new Vector3(1,2,1);
		jointOku.GetComponent<KamerayaBak>().enabled = true;
		jointOku.position = obj.position + Vector3.up*5f;
		Invoke("oyunSahnesineDon", 0.1f);
	}
//##############
	public void petrolMenuIste(float dizelFiyat){
		brFiyat = dizelFiyat;
		qq.petrol = 2;
		qq.camTac = false;
		msjKapaBut.gameObject.SetActive(false);
		yakitAlBut.gameObject.SetActive(true);
		yakitAlBut.localPosition = new Vector3(0, -100, 0);
		onayBut.gameObject.SetActive(true);
		onayBut.localPosition = new Vector3(170,180, 0);
		metinB.font = Resources.Load("Font/Digit") as Font;
		metinB.fontSize = 43;
		metinA.text = string.Empty;	
		
		metinB.text = "0\n0\n" + brFiyat;
		metinC.text = string.Empty;
		metinKonumu(200, 74, 156, 1);
		mesajPenSet(12, 0, 50, 450, 450, 5);
		metinB.transform.localPosition = new Vector3(-142,74,0);
	}

	public void petrolMenuKapat(){
		qq.camTac = true;
		if(qq.petrol > 1){
			pompaKapat();
			qq.prsGor[6] = 0;

		}
		Invoke("yakittanSonraAc", 2);
	}

	void yakittanSonraAc(){
		if(dusukHiz){
			VitesMarsElfreniGorunsun(true);
		}
	}

	/// <summary>
	/// Each call adds 0.07 while below capacity, so the tank can overshoot by up to 0.07; the fill
	/// is computed before the clamp. Example: unit price 2.5 and 1.4 litres show a cost of 3.5.
	/// </summary>
	void yakitAl(){
		if(!pompa){
			yakitButTexturu(33);
		}
		if(qq.petrol == 2){
			if(qq.yakit < yakDeposu){
				alinanLt += 0.07f;
				qq.yakit += 0.07f;
			}
		}
		ff = qq.yakit / yakDeposu;
		yakitDurumu.GetComponent<Image>().fillAmount = 1f - ff;
		if(qq.yakit > yakDeposu){
			qq.yakit = yakDeposu;
		}

		metinB.text = string.Empty + Mathf.Round(brFiyat * alinanLt*100f)/100f + "\n" 
											+ Mathf.Round(alinanLt*100f)/100f + "\n" + brFiyat;
	}

	/// <summary>
	/// pompa flips on every call whatever t is.
	/// </summary>
	void yakitButTexturu(int t){
		pompa =! pompa;
		yakitAlBut.GetComponent<RawImage>().texture = ico[t];
	}

	void pompaKapat(){
		qq.gorNo = 0;
		qq.petrol = 1;
		// Amounts of 0.2 litres or less are not charged, and alinanLt keeps them.
		if(alinanLt > 0.2){
			odemeYap();
		}
		onayBut.gameObject.SetActive(false);
		yakitAlBut.gameObject.SetActive(false);
		metinB.font = Resources.GetBuiltinResource(typeof(Font), "Arial.ttf") as Font;
		metinB.fontSize = 24;
	}

	void odemeYap(){
		// The cast truncates: 10.5 litres at 3.2 gives 33.6, so 33 is deducted.
		kazanc -= (int)(alinanLt * brFiyat );
		alinanLt = 0;
		kazancYakitKaydet();
		uyariMesajlari(basliklar(3), 240, 100);
		Invoke("interstitialGoster", 1.2f);
	}
//#################################################
	void naviZoomSet(){
		if(nvZoomB < 1f){
			nvZoomA = 1.6f;
		}else{
			nvZoomA = 0.6f;
		}
	}

	void naviOkuYonlendir(){
		// LerpAngle turns 2% of the shortest arc per call toward -nvAci.
		ff = Mathf.LerpAngle(haritaOku.localEulerAngles.z , -nvAci, 0.02f);
		haritaOku.localEulerAngles = Vector3.forward * ff;
	}

	void navigasyonGuncelle(){
		hizTx.text = string.Empty + (int)aHizi;
		nvAci = kto.eulerAngles.y;
		naviZoomYap();
	}

	void naviAnimasyonu(){
		// Steps of 0.2 reach 1.6 from 0.6 in five calls; within 0.04, nvZoomA is reset to 0.
		nvZoomB = Mathf.MoveTowards(nvZoomB, nvZoomA, 0.2f);
		if(Mathf.Abs(nvZoomA - nvZoomB) < 0.04){
			nvZoomA = 0;
		}
		naviZoomYap();
	}

	void naviZoomYap(){
		// The map window is 0.08×zoom wide, centred on kto's offset position scaled by
		// 0.000005272; heights are scaled by whOrani.
		v3 = (kto.position - mapMan.getOffset()) * 0.000005272f;
		ff = 0.08f * nvZoomB;
		float ff2 = ff/2f;
		koseNaviBut.GetComponent<RawImage>().uvRect = new Rect(0.4997f + v3.x - ff2, 0.4514f + (whOrani* (v3.z-ff2) ), ff, whOrani* ff);
	}

//##########################
	void msjAnimasyonu(){
		if(msjNo < 10){
			msjAnimas1();
		}else if(msjNo == 11){
			msjAnimas2();
		}else if(msjNo == 12){
			msjAnimas3();
		}else if(msjNo == 13){
			msjAnimas4();
		}else if(msjNo == 14){
			msjAnimas2();
		}else if(msjNo > 20){
			msjAnimas1();
		}
		if(msjOlcek < 0.02){
			msjKapat();
		}
	}

	/// <summary>
	/// v3 is also written by naviZoomYap, so the panel slides toward whatever v3 was last set to.
	/// </summary>
	void msjAnimas1(){
		if(sycMs < 2){
			bSet(1.1f);
			mnMesaj.localPosition *= 0.84f;
		}else{
			bSet(0.86f);
			mnMesaj.localPosition = Vector3.Lerp(mnMesaj.localPosition, v3, 0.12f);
		}
	}

	/// <summary>
	/// Grows for 200 calls, then shrinks 10% per call; from scale 1 it takes 38 calls to drop below
	/// 0.02 and close.
	/// </summary>
	void msjAnimas2(){
		sycMs++;
		if(sycMs < 200){
			bSet(1.1f);
		}else{
			bSet(0.9f);
		}
	}

	/// <summary>
	/// With qq.petrol 0 the scale stays unchanged.
	/// </summary>
	void msjAnimas3(){
		if(qq.petrol == 2){
			bSet(1.1f);
		}else if(qq.petrol ==1){
			bSet(0.9f);			
		}
	}

	/// <summary>
	/// The 0.03 floor keeps this panel above the 0.02 close threshold; its target height is
	/// dikeyiBul(330) at scale 1 and dikeyiBul(436.7) at 0.03.
	/// </summary>
	void msjAnimas4(){
		if(sycMs <2 ){
			bSet(1.05f);
		}else{
			bSet(0.9f);
		}

		if(msjOlcek < 0.03){
			msjOlcek = 0.03f;
		}
		mnMesaj.localPosition = Vector3.Lerp(mnMesaj.localPosition, Vector3.up * dikeyiBul(440f - (msjOlcek*110f)), 0.07f);
	}

	void bSet(float b1){
		// Clamp01 keeps growth from passing full size.
		msjOlcek = Mathf.Clamp01(msjOlcek * b1);
		mnMesaj.localScale = Vector3.one * msjOlcek;
	}

	void msjKapat(){
		// msjNo 14 runs kesintiYap before the reset; closing also clears qq.petrol and parks the
		// panel 1000 units up.
		if(msjNo == 14){
			kesintiYap();
		}
		msjNo = 0;
		qq.petrol = 0;
		mnMesaj.localPosition = Vector3.up * 1000;
	}
}
