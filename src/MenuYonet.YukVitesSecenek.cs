/*
 * Runs the in-game truck HUD and the menus around it. oyunSahnesinde is the per-call dispatcher:
 * it runs pedal, steering and fuel handling every call and uses the qq.syc counter to space out
 * heavier work, such as peryodikYap every 200 counts and navigation every 12. The periodic pass
 * decides whether the tractor is in the loading yard. That choice drives trailer hitching,
 * delivery checks, the load button and the guide arrow through yuklemeYap, aracYukSahasinda and
 * yukTeslimiYap. The same class also handles gear buttons, options menus that save through kayitA
 * on close, and customization actions chosen by qq.gorNo. The fields ff, v3 and obj are shared
 * scratch values, so a helper that reads v3 sees whatever the last call before it left there.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Firebase;
using Firebase.Analytics;

public partial class MenuYonet: MonoBehaviour
{
	void haritaOlcegiReset()
	{
		// GameObject.Find only sees active objects by exact name, so the map must be active when
		// this runs.
		obj = GameObject.Find("BuyukHarita").transform;
		obj.localScale= Vector3.one;
		obj.localPosition= Vector3.zero;
		obj.GetChild(0).localScale= Vector3.one;
	}
	
	void haritaMenude()
	{
		// ff swings between -0.2 and 0.2, so the two markers pulse in opposite phase between scale
		// 0.6 and 1.0; when the sine is 1 the arrow is 1.0 and the city is 0.6.
		ff= 0.2f*Mathf.Sin(12f*Time.time);
		
		cekiciYonu.localScale= Vector3.one*(0.8f+ff);
		hedefSehir.localScale= Vector3.one*(0.8f-ff);
	}
	
	void oyunSahnesinde()
	{
		// The absolute value treats reverse speed like forward speed for every speed threshold
		// below.
		aHizi= Mathf.Abs(qq.hiz);
		pressGorevler();
		hizlandiKaybol();
		naviOkuYonlendir();
		if(yukMnKon > 0) yukMenuAnimas();
		if(nvZoomA > 0) naviAnimasyonu();
		if(yukSahasi) aracYukSahasinda();
		if(sinyal > 0) sinyallerYaniyor();
		// peryodikKaydet resets qq.syc to 0 only at 999, and 999 % 200 is 199, so that reset
		// always happens inside this periodic pass.
		if(qq.syc % 200==199) peryodikYap();
		if(qq.syc % 12==1) navigasyonGuncelle();
		if(qq.elFreni) elfreniCekikFlas();
		if(visit < 2) startButAnimasyonu();
		if(qq.pointY != 0) retarderKontrol();
	}
	
	void hizlandiKaybol()
	{
		// Hysteresis: the controls hide above 12 and return below 8, so a speed hovering between 8
		// and 12 does not make them flicker.
		if(dusukHiz && aHizi > 12) VitesMarsElfreniGorunsun(false);
		else if(!dusukHiz && aHizi < 8) VitesMarsElfreniGorunsun(true);
	}
	
	void startButAnimasyonu()
	{
		// Pulses between 0.8 and 1.0 only while the engine is off (qq.start is 0).
		if(qq.start==0) calistirBut.localScale= Vector3.one*(0.9f+0.1f*Mathf.Sin(Time.time*5));
	}
	
	void elfreniCekikFlas()
	{
		// Count 1 of each 40 turns the button yellow only while gas is pressed and the engine
		// runs, and count 20 always turns it red, giving a flash with a 40-count period.
		if(qq.syc % 40==1 && qq.prsGor[1]==1 && qq.start > 0) renkDegis(elFreniBut, Color.yellow);
		if(qq.syc % 40==20) renkDegis(elFreniBut, Color.red);
	}
	
	void istasyonuGoster()
	{
		// Only for station 5 with no load; okPosition places the arrow, then v3 is overwritten
		// with a point 25 units right and 15 back from slots, which is what istasyonaBak aims at.
		if(istNo==5 && yukNo < 0)
		{
			okPosition();
			
			v3= slots.position+ slots.right*25 + slots.forward*-15;
			ff= Vector3.Distance(Cekici.position, v3);
			if(ff < 25) yonOkuSet(false);
			
			istasyonaBak();
		}
	}
	
	void yonOkuSet(bool a)
	{
		// istGoster mirrors arrow visibility (1 shown, 0 hidden), and peryodikYap tests it to
		// avoid toggling the arrow every pass.
		istGoster= 0;
		if(a) istGoster= 1;
		jointOku.gameObject.SetActive(a);	///Kullanım oklarını göster, gizle
		jointOku.localScale= new Vector3(2, 4, 2);
		jointOku.GetComponent<KamerayaBak>().enabled= false;
	}
	
	void teslimIstasyonuGoster()
	{
		okPosition();
		
		// Without a slots object, the 2D map target tesPos becomes world space by subtracting the
		// map offset, using the tractor's height so the distance is horizontal.
		if(slots)
			v3= slots.position+ slots.right*25 + slots.forward*-15;
		else
			v3= new Vector3(tesPos.x, Cekici.position.y, tesPos.y)- mapMan.getOffset();
		
		ff= Vector3.Distance(Cekici.position, v3);
		if(ff < 25f)
		{
			istGoster= 0;
			jointOku.gameObject.SetActive(false); //Oku Sakla
		}
		
		// Aims the arrow even after hiding it, so it already faces the target if it is shown
		// again.
		istasyonaBak();
	}
	
	void okPosition()
	{
		v3= Cekici.position+ Cekici.forward*12;
		// Terrain height is sampled in map coordinates, with the offset removed, and the arrow
		// floats 1 unit above the ground 12 units ahead of the tractor.
		v3.y = yukseklik(new Vector2(v3.x- mapMan.getOffset().x, v3.z- mapMan.getOffset().z))+ 1;
		jointOku.position= v3;
	}
	
	void istasyonaBak()
	{
		jointOku.LookAt(v3);
		// The 90 degree pitch offset is applied after LookAt, so it is relative to the facing
		// direction LookAt produced.
		v3= jointOku.eulerAngles; v3.x -= 90;
		jointOku.eulerAngles = v3;
	}
	
	void pressGorevler()
	{
		if(qq.prsGor[1] > 0) gazAnimasyonu();
		if(qq.prsGor[2] > 0) frenAnimasyonu();
		
		if(dirTipi==1) dirOklarlaKontrol();
		else if(dirTipi==2) dirGyroileKontrol();
		
		// While prsGor[6] is 1 fuel is taken; otherwise, at a pump, the fuel button shows texture
		// 32.
		if(qq.prsGor[6] == 1) yakitAl();
		else if(pompa) yakitButTexturu(32);
		
		if(qq.petrol ==2 && !pompa) yakitAlBut.localScale= Vector3.one*(0.94f+0.06f*Mathf.Sin(Time.time*10));
	}
	
	void yakitBitti()
	{
		uyariMesajlari(basliklar(1), 340, 0);
		motorDurdu();
	}
	
	void peryodikYap()	//periyodik her 200 FixedUpdate da bir
	{
		peryodikKaydet();
		
		if(qq.start==0) motorDurdu();
		
		///Dağ Tepe Irtifa Göstergesi
		ff= 10* (kto.position.y- 7);
		// Altitude is 10 × (height − 7), so a camera target at y = 12 shows "50 m".
		rakim.text= string.Empty+ Mathf.Round(ff) +" m";
		
		//Araç Yükleme Sahasındamı
		if(slots)
		{
			ff= Vector3.Distance(slots.position, Cekici.position); // you to tr
			// Entering needs under 50 units and leaving needs over 60; between the two, yukSahasi
			// keeps its previous value.
			if(ff < 50) yukSahasi= true;
			if(ff > 60) yukSahasi= false;
		}
		else yukSahasi= false;
		
		//Yükleme ve teslimiyet firma slot menüsü kapla
		if(!yukSahasi) kavsakKontroluYap();
		
		///Yük Noktasına Uğraklık Kontrolü
		if(yukNo >-1)
		{
			// msf, the km left to the delivery point, is only refreshed while loaded; after
			// delivery it stays at the 10 set by yukTeslimiYap.
			v3= Cekici.position- mapMan.getOffset();
			msf= mesafeKmHesapla(new Vector2(v3.x, v3.z));
			if(msf < 2 && tesSlotu) klavuzuYerineAl();
			// The arrow shows under 6 km and hides over 7 km; the gap prevents toggling near the
			// boundary.
			if(msf < 6 && !yukSahasi && istGoster==0) yonOkuSet(true);
			if(msf > 7 && istGoster > 0) yonOkuSet(false);
		}
		
		if(yukSahasi)
		{
			// When loaded but still 2 km or more away, the button keeps its previous state.
			if(yukNo >-1)
			{ if(msf < 2) yukSecButonuGoster(true,59); }
			else yukSecButonuGoster(true,6);
		}
		else yukSecButonuGoster(false,59);
		
		yukBilgisiSet();
		
		// Fuel warnings run only while dusukHiz is false, that is, after speed has gone above 12.
		if(!dusukHiz) yakitDurumuIzle();
	}
	
	void yakitDurumuIzle()
	{
		// One warning fires as fuel drops through 39–40 L. It is re-armed between 21 and 22 L, and
		// a second warning fires between 19 and 20 L. Each window is one litre wide and sampled
		// only on periodic passes.
		if(qq.yakit > 40) return;
		if(qq.petrol > 0) return;
		
		if(!ikazYapildi && qq.yakit > 39)
		{
			ikazYapildi = true;
			uyariMesajlari(basliklar(2)+((int)qq.yakit)+" LT", 320, 100);
		}
		
		if(ikazYapildi && qq.yakit > 21 && qq.yakit < 22)
		{
			ikazYapildi = false;
		}
		
		if(!ikazYapildi && qq.yakit > 19 && qq.yakit < 20)
		{
			ikazYapildi = true;
			uyariMesajlari(basliklar(2)+((int)qq.yakit)+" LT", 320, 100);
		}
	}
	
	void peryodikKaydet()
	{
		if(qq.petrol > 0) return;
		// Saves fuel, total metres and damage once per 1000 counts; resetting qq.syc restarts
		// every modulo schedule in oyunSahnesinde from zero.
		if(qq.syc % 1000==999)
		{
			qq.syc= 0;
			kayitA(62, (int)qq.yakit);
			kayitA(65, (int)topMt);
			kaydet(67, qq.hasar);
		}
	}
	
	void aracYukSahasinda()
	{
		//Yük Seçme Butonu Hızlıca Yanıp Sönsün
		if(msjNo < 1) yukSecBut.localScale= Vector3.one*(0.9f+0.1f*Mathf.Sin(Time.time*5));
		
		// The guide bobs 0.05 units around the hitch point while a load is carried.
		if(yukNo >-1) klavuz.localPosition= qq.dorBagPos+ Vector3.up*0.05f*Mathf.Sin(Time.time*12);
		
		// This if governs the whole if/else below, so both hitching and delivery checks run only
		// on count 1 of each 20.
		if(qq.syc % 20==1)
			if(yukNo <0) //Dorse Bağlayacaksa
			{
				// Measures from a point 0.6 units behind the tractor; the hitch happens only when
				// this is under 0.5 and qq.ekrNo is 12.
				ff= Vector3.Distance(Cekici.position- Cekici.forward*0.6f, qq.dorBagPos);
				mesafe= ff;	//tir loadBut sesi icin
				if(qq.ekrNo==12 && ff < 0.5) DorseTutBirak(1);
				
			}
			else //Yük Bırakacaksa Uğraklık Kontrolü
			{
				obj= GameObject.Find("DorseYuk").transform;
				// The trailer is looked up before the early return, so "DorseYuk" must exist even
				// when farther than 2 km.
				if(msf > 2) return;
				ff= Vector3.Distance(obj.position, tesSlotu.position);
				float agg= obj.eulerAngles.y;
				// DeltaAngle handles wrap-around: slot yaw 358 and trailer yaw 2 give 4, which
				// passes the 5 degree test.
				agg= Mathf.DeltaAngle(tesSlotu.eulerAngles.y, agg);
				if(ff < 1 && Mathf.Abs(agg) < 5 && aHizi < 5)
					yukTeslimiYap(true);
			}
	}
	
	void klavuzuYerineAl()
	{
		ff= Vector3.Distance(qq.dorBagPos, tesSlotu.position- Vector3.up*.5f);
		// Only moves the guide when it is more than 1 unit off, so repeated periodic calls do not
		// rewrite it.
		if(ff > 1)
		{
			qq.dorBagPos = tesSlotu.position- Vector3.up*.5f;
			klavuz.localPosition= qq.dorBagPos;
			klavuz.localScale= new Vector3(3, .2f, qq.dorBoyu);
		}
	}
	
	void DorseTutBirak(int gr)	///0 bırak, 1 tut, 2 destroy
	{
		if(gr==0) arcIslet.DorseBirak();
		if(gr==1) arcIslet.DorseTut();
		if(gr==2) arcIslet.DorseDestroy();
	}
	
	void yukTeslimiYap(bool tam)
	{
		// Clearing the load (yukNo −1) before yukBilgisiSet makes the HUD show dashes, and the
		// delivery station becomes the new loading station.
		yukKaydet(-1);yuklemeYeriSet(ytsNo);
		
		vitesIleri();
		
		yukBilgisiSet();
		dorseLightSondur();
		yukSecButonuGoster(true, 6);
		mesajYukTeslimiYapildi(tam);
		DorseTutBirak(0);
		// msf 10 is above every km threshold (2, 6, 7), so arrow and guide logic stay idle until a
		// new load refreshes it.
		msf= 10;
		// Markers are hidden by moving them 1000 units down rather than deactivating them.
		kavNaviOku.position= -Vector3.up*1000;
		klavuz.localPosition= -Vector3.up*1000;
		
		// Invoke finds the method by name string, so renaming interstitialGoster silently stops
		// the ad call.
		Invoke("interstitialGoster", 2);
	}
	
	void yuklemeYeriSet(int ist)
	{
		istNo= ist;
		kaydet(54, ist);	///Teslim İst sn
		yuklemeYeriPos();
	}
	
	void yukKaydet(int yn)
	{
		yukNo= yn;
		kaydet(52, yn);	///Yük saytipi
	}
	
	void yukYolMenusuGoster()
	{
		ff= mnYukYol.localPosition.y;
		
		// Toggles the target: a menu above the 450 mark heads to 360, otherwise to 550, all
		// converted with dikeyiBul.
		if(ff > dikeyiBul(450)) yukMnKon= (int)dikeyiBul(360);
		else yukMnKon= (int)dikeyiBul(550);
	}
	
	void yukMenuAnimas()
	{
		float cg= mnYukYol.localPosition.y;
		ff= yukMnKon;
		
		// Moves 10% of the remaining gap per call, so motion eases out.
		mnYukYol.localPosition= Vector3.up*Mathf.Lerp(cg, ff, 0.1f);
		
		ff = ff - cg;
		cg= yukMnKon - cg + Mathf.Sign(ff)*90;
		
		if(yukMnKon > dikeyiBul(450)) cg = dikeyiBul(330); //Yukarı
		else cg= dikeyiBul(370); //Aşağı
		
		yukMenuBut.localPosition= Vector3.up*Mathf.Lerp(yukMenuBut.localPosition.y, cg, 0.1f);
		
		// Zeroing yukMnKon ends the animation, because oyunSahnesinde only calls this while
		// yukMnKon > 0; the target is an int, so the final position is truncated.
		if(Mathf.Abs(ff) < 0.2) yukMnKon= 0;
	}
	
	void yukSecButonuGoster(bool a, int r)
	{
		// The load button and the corner navigation are mutually exclusive; r is ignored when
		// hiding.
		yukSecBut.gameObject.SetActive(a);
		if(a) yukSecBut.GetComponent<RawImage>().texture= ico[r];	///yukSecBut
		
		koseNavigas.gameObject.SetActive(!a);
	}
	
	void kazancYakitKaydet()
	{
		kayitA(61, kazanc);
		kayitA(62, (int)qq.yakit);
	}
	
	///Sanzuman kolu (vites değiştirme)
	void vitesKucult()
	{
		if(qq.vtsManuel > 0)
		{
			// In manual, gear 1 forward drops to reverse; any other case resets the colours and
			// shifts down one gear.
			if(qq.vts==1 && qq.vitesYonu > 0) vitesGeri();	//Vites yönü ileri ve vites bir iken geri moda alır
			else
			{
				vitesDengesi(0);
				arcIslet.manVitesDegistir(-1);
			}
		}
		else
		{
			// In automatic, this toggles between forward and reverse.
			if(qq.vitesYonu < 0) vitesIleri(); else vitesGeri();
			arcIslet.VitesIleriGeri();
		}
	}
	
	void vitesBuyut()
	{
		if(qq.vts==1 && qq.vitesYonu < 0) vitesIleri();	//Vites yönü geri ve vites bir iken ileri moda alır
		else
		{
			vitesDengesi(0);
			arcIslet.manVitesDegistir(1);
		}
	}
	
	void vitesIleri()
	{
		// Direction changes only in gear 1; in any other gear the call does nothing.
		if(qq.vts==1)	//Bir de ise ileri-geri vitesi
		{
			qq.vitesYonu = 1;
			if(qq.vtsManuel > 0) vitesiGoster();
			else vitesBut.GetComponent<RawImage>().texture= ico[8];
			
			anaryaCekici.gameObject.SetActive(false);	//ana ekrandaki besbenzer anı buton için
			if(yukNo > -1 && anaryaDorse) anaryaDorse.gameObject.SetActive(false);
		}
	}
	
	void vitesGeri()
	{
		if(qq.vts==1)	//Bir de ise ileri-geri vitesi
		{
			qq.vitesYonu = -1;
			
			anaryaCekici.gameObject.SetActive(true);	//ana ekrandaki besbenzer anı buton için
			if(yukNo > -1)anaryaDorse.gameObject.SetActive(true);
			
			if(qq.vtsManuel > 0) vitesiGoster();
			else vitesBut.GetComponent<RawImage>().texture= ico[9];
		}
	}
	
	public void vitesDengesi(int cl)	//cl: türü 0 beyaz 1 yeşil 2 sarı 3 kırmızı 4 beyaz-buyutme
	{
		// Code 0 resets both buttons to white; codes 1–3 tint one button and leave the other.
		if(cl==0)
		{
			vitesBut.GetComponent<RawImage>().color = Color.white;
			vitesBut2.GetComponent<RawImage>().color = Color.white;
		}
		if(cl==1) vitesBut2.GetComponent<RawImage>().color = Color.green;
		if(cl==2) vitesBut.GetComponent<RawImage>().color = Color.yellow;
		if(cl==3) vitesBut.GetComponent<RawImage>().color = Color.red;
		
		if(cl==4) vitesBut.GetComponent<RawImage>().color = Color.white;
	}
	
	public void vitesiGoster()
	{
		str= string.Empty+ qq.vts;
		// Reverse overrides the number, so gear 1 in reverse shows "R".
		if(qq.vitesYonu < 0) str="R";
		vitesBut.GetComponentInChildren<Text>().text = str; //Manuel vitesi yaz
	}
	
	void VitesMarsElfreniGorunsun(bool g)
	{
		dusukHiz= g;
		
		// In manual mode the gear button stays visible at any speed.
		if(qq.vtsManuel < 1) vitesBut.gameObject.SetActive(g);
		elFreniBut.gameObject.SetActive(g);
		calistirBut.gameObject.SetActive(g);
	}
	
	void yuklemeYap()
	{
		qq.gorNo = 0;	///Yüklenip boşaltıldıktan sonra gereksiz tekrarları engeller
		drsTipId= dorseler[alternatif];
		kayitA(51, drsTipId);
		
		obj = GameObject.Find("DorseYuk").transform;
		ReklamSecici ss= obj.GetComponentInChildren<ReklamSecici>();
		if(ss != null) yukKaydet(ss.yukCesidiOku());
		else yukKaydet(0);
		
		// Marking the slot −1 removes that trailer from the offer list after it is taken.
		dorseler[alternatif]= -1;
		
		ytsNo= tesYeri[alternatif];		kaydet(55, ytsNo);	//Teslim Durağı Seçimi
		
		sycMs= 800;
		v3= Vector3.zero;
		vitesIleri();
		yukBilgisiSet();	//Yük bilgilerini menüye aktarır
		
		istasyonCikisiOkYonu();
		
		dorseLightSet("DorseYuk");
		yukSecButonuGoster(false,1);
		jointOku.gameObject.SetActive(false);	//Oku Sakla
		
		mesajYeniBirYukAldiniz();
	}
	
	void yukDatasi(Transform dorseObj, int teslimNo)	//teslimNo: teslim yeri buluması için
	{
		yukler(dorseObj);
		yuklemeYeriPos();
		// tesPos must be set here before mesafeKmHesapla, which reads it.
		yukTeslimYeriPos(teslimNo);	//Kilometre ve Navlun
		yukMesKm= (int)mesafeKmHesapla(yerPos);
		navlunHesapla();
	}
	
	void yukler(Transform dorseObj)
	{
		ReklamSecici ss= dorseObj.GetComponentInChildren<ReklamSecici>();
		if(ss != null)
		{
			// Language index 0–4 picks the name list; any other value leaves yukAdi unchanged.
			if(dill==0) yukAdi= ss.yukIsimleri[ss.yukCesidiOku()];
			else if(dill==1) yukAdi= ss.yukIsimleriIng[ss.yukCesidiOku()];
			else if(dill==2) yukAdi= ss.yukIsimleriBR[ss.yukCesidiOku()];
			else if(dill==3) yukAdi= ss.yukIsimleriRU[ss.yukCesidiOku()];
			else if(dill==4) yukAdi= ss.yukIsimleriDE[ss.yukCesidiOku()];
			yukTon= ss.yukTonaji[ss.yukCesidiOku()];
		}
		else
		{
			DorseNitelikleri dn= dorseObj.GetComponentInChildren<DorseNitelikleri>();
			if(dill==0) yukAdi= dn.yukIsmi;
			else if(dill==1) yukAdi= dn.yukIsmiIng;
			else if(dill==2) yukAdi= dn.yukIsmiBR;
			else if(dill==3) yukAdi= dn.yukIsmiRU;
			else if(dill==4) yukAdi= dn.yukIsmiDE;
			yukTon= dn.yukTonaji;
		}
		// Tonnes to kilograms: 24 t gives 24000.
		qq.yukKg = yukTon*1000;
	}
	
	///World Map Mesafe Kılometre Hesabı
	float mesafeKmHesapla(Vector2 v2)
	{
		// A route that karsiTaraf marks as crossing goes through station 40, summing two legs.
		bool crssSea= karsiTaraf(v2, tesPos);
		if(crssSea)
		{
			ff = Vector2.Distance(v2, stationList[40].pos);
			ff+= Vector2.Distance(stationList[40].pos, tesPos);
		}
		else ff = Vector2.Distance(v2, tesPos);
		// Map units to km: 1000 units give 12.2 km.
		return 0.0122f*ff;
	}
	
	void yuklemeYeriPos()	//Cekici Bagladiktan Sonra
	{
		yerPos= stationList[istNo].pos;
		yuklemeYeri= stationList[istNo].name;
	}
	
	void yukTeslimYeriPos(int n)
	{
		tesPos= stationList[n].pos;
		teslimYerim= stationList[n].name;
	}
	
	void yukBilgisiSet()
	{
		///Kazanç para sabuna bak
		if(kazanc==0) yukTx7.text= "0";	else yukTx7.text= string.Empty+sf(kazanc);
		
		ff= qq.yakit/yakDeposu; //Yakıt Ölçer
		// The fill is 1 − fuel ratio, so a full tank gives 0.
		yakitDurumu.GetComponent<Image>().fillAmount= 1f-ff;	//doluluk oranı
		
		if(yukNo < 0)
		{
			yukTx1.text= "---";
			yukTx2.text= "---";
			yukTx3.text= string.Empty;
			yukTx4.text= "---";
			yukTx5.text= "---"; //yukAdi
			yukTx6.text= "---"; //Navlün
			
			hasarDurumu.GetComponent<Image>().fillAmount= 0; //İlk anda boş olsun
		}
		else	///Yük HasarÖlçer
		{
			yukTx1.text= string.Empty+yuklemeYeri;
			yukTx2.text= string.Empty+teslimYerim;
			yukTx3.text= string.Empty+yukTon+" Ton";
			yukTx4.text= string.Empty+(int)msf+" Km";
			yukTx5.text= string.Empty+yukAdi; //yukAdi
			yukTx6.text= string.Empty+sf(navlun); //Navlün
			// Damage fills at half the freight: freight 10000 and damage 2500 give 0.5.
			ff = qq.hasar/(navlun*0.5f);	//Navlünün Yarısı üzerinde hasarda işlevi sonlandır
			hasarDurumu.GetComponent<Image>().fillAmount= ff;
			
			// Guards the division below against zero; a 200 km load with 50 km left gives 0.75.
			if(yukMesKm < 1) return;
			ff= (yukMesKm-msf)/yukMesKm;	///Seçilen yol kat mesafesi yerine Harita dan önceden hesaplanmış mesafe geçiriyor
			gidilenYol.GetComponent<Image>().fillAmount= ff;
		}
	}
	
	void aracYeriTeslimYeriGoster()	///Ana menüdeki şehir içinde harita bilgisi
	{	///Harita üzerindeki wM kordinatlarını çerçeveye aktar
		v3= Cekici.position;
		if(manuel) v3= kto.position;
		v3 -= mapMan.getOffset();
		cekiciYeri.localPosition = posConvert(new Vector2(v3.x, v3.z));
		
		///Harita üzerindeki Oklar
		ff= Cekici.eulerAngles.y;
		if(manuel) ff= kto.eulerAngles.y;
		// The negative yaw turns the UI arrow around the screen's Z axis to match world heading.
		cekiciYonu.localEulerAngles= Vector3.forward*-ff;	//kendi ekseni degil y eksenli donus dongu oyun denk gelecek
		if(yukNo > -1) v3= posConvert(kvPos(ytsNo)); 		//Yüklü dönüş mesafesi için harita verisi
		else v3= Vector3.up*1500;	//Yüksekten gelsinler, boş araca yönlendirmesinler
		hedefSehir.localPosition= v3;
		
		///Kilometre Geçen
		ff= (topMt+oku(66))/1000;	//Mesafe Km
		
		string s= string.Empty+(int)ff;
		int l= s.Length;
		string t= "0";
		
		// Zero-pads to six digits separated by spaces: 1234 becomes "0 0 1 2 3 4". The initial "0"
		// is always present, so a six-digit value shows seven digits.
		for(int i=1; i<6-l; i++) t += " 0";
		
		for(int i=0; i<l; i++) t += " "+ s.Substring(i, 1);
		
		obj= GameObject.Find("StartButonu").transform;
		obj.GetComponentInChildren<Text>().text = t;
	}
	
	Vector3 posConvert(Vector2 p)
	{
		p *= olcek;
		// Scales map coordinates by olcek, then shifts by revize; z is 0 for UI placement.
		p += revize;
		return new Vector3(p.x, p.y, 0);
	}
	
	void secenekMnusuAc()
	{
		// With a message open, the pending action is cleared instead of opening options.
		if(msjNo > 0)qq.gorNo= 0;	///ayar menüsü yerine ayar yapıyordu böyle bi sorun olmuştu
		else
		{
			mnAyarlar.gameObject.SetActive(true);
			mnHarita.gameObject.SetActive(false);
			
			gorusMsfGoster();
			vitesTipiGoster();
			geceGunduzGoster();
			direksiyonTipiGoster();
			trafikYogunluguGoster();
		}
	}
	
	void secenekMnKapat()
	{
		kayitA(71, dirTipi);
		kayitA(72, qq.vtsManuel);
		
		kayitA(76, trafikYog);
		kayitA(77, geceGunduz);
		
		// The view-distance setting is only reapplied when it differs from the saved value.
		if(oku(75) != gorusMsf) {kayitA(75, gorusMsf); mapMan.gorusAlaniAyarla(gorusMsf);}
		
		// Slider 0–1 is saved as 1–100; zero is raised to 1.
		ff= sesKont.GetComponent<Slider>().value*100;	if(ff < 1) ff= 1;
		kayitA(78, (int)ff);
		
		ff= dirKont.GetComponent<Slider>().value*100;	if(ff < 1) ff= 1;
		kayitA(79, (int)ff);
		
		vitesButonlariSet();	///Direkt müdahale bekler
		mnAyarlar.gameObject.SetActive(false);
		mnHarita.gameObject.SetActive(true);
	}
	
	void secenekGorevler()
	{
		if(	qq.gorNo==61) direksiyonTipiSet();
		if(	qq.gorNo==62) vitesTipiSet();
		if(	qq.gorNo==63) trafikYogunluguSet();
		if(	qq.gorNo==64) geceGunduzSet();
		// The else binds only to the 65 check, so 69 closes the menu.
		if(	qq.gorNo==65) gorusMesafesiSet();			else if(qq.gorNo==69) secenekMnKapat();
	}
	
	void direksiyonTipiSet()
	{
		dirTipi++;
		// Cycles 0, 1, 2; saved only by secenekMnKapat.
		if(dirTipi > 2) dirTipi= 0;	///Oyun içi menü kayıt sistemi sadece kapatınca
		
		direksiyonTipiGoster();
	}
	
	void vitesTipiSet()
	{
		qq.vtsManuel++;
		if(qq.vtsManuel > 1) qq.vtsManuel = 0;
		
		vitesTipiGoster();
	}
	
	void trafikYogunluguSet()
	{
		trafikYog++;
		// Cycles 1–3; trafikYogunluguGoster maps 0 to 2.
		if(trafikYog > 3) trafikYog = 1;
		
		trafikYogunluguGoster();
		
		mapMan.trafikYogunluguAyarla(trafikYog);
	}
	
	void geceGunduzSet()
	{
		// Toggles between 0 and −1: −1 − 0 = −1 and −1 − (−1) = 0.
		geceGunduz= -1-geceGunduz;
		
		geceGunduzGoster();
		
		
		if(geceGunduz==0) timeMan.enableDayNightCycle();
		if(geceGunduz==-1) timeMan.disableDayNightCycle();
	}
	
	void gorusMesafesiSet()
	{
		gorusMsf++;
		if(gorusMsf > 2) gorusMsf= 0;
		
		gorusMsfGoster();
	}
	
	void direksiyonTipiGoster()
	{
		if(dirTipi==0)	sozcukler(12);
		if(dirTipi==1)	sozcukler(13);
		if(dirTipi==2)	sozcukler(14);
		
		secenegiGor(1, dirTipi+3);
	}
	
	void vitesTipiGoster()
	{
		str=  sozcukler(3+qq.vtsManuel);
		secenegiGor(2, qq.vtsManuel);
	}
	
	void trafikYogunluguGoster()
	{
		if(trafikYog==0) trafikYog = 2;
		if(trafikYog==1) sozcukler(15);
		if(trafikYog==2) sozcukler(16);
		if(trafikYog==3) sozcukler(17);
		
		// Icon indexes 54–56 for levels 1–3.
		secenegiGor(3, 53+trafikYog);
	}
	
	void geceGunduzGoster()
	{
		if(geceGunduz==0) sozcukler(18);
		if(geceGunduz==-1) sozcukler(19);
		
		// Gives icon 57 for 0 and 58 for −1.
		secenegiGor(4, 57-geceGunduz);
	}
	
	void gorusMsfGoster()
	{
		sozcukler(22+gorusMsf);
		secenegiGor(5, 79+gorusMsf);
	}
	
	///Seçenekler oyun için anlamına geliyor
	void secenegiGor(int n, int r)//Sozcuk N del R
	{
		// Control names are built by suffix, such as "AyarSegmeBut3".
		buttonR("AyarSegmeBut"+n, r);
		buttonTx("SecenekText"+n, str);
	}
	
	void vitesButonlariSet()
	{
		int r= 76; int rs= 0; Vector2 p= new Vector2(80, 140);
		
		if(qq.vtsManuel > 0)///Manuel
		{
			// Manual mode uses icon 76 at 80×70 with two stacked buttons; automatic uses icon 8 or
			// 9 at 80×140 with one.
			vitesiGoster(); rs= 90; p= new Vector2(80, 70);
			vitesBut.gameObject.SetActive(true);
			vitesBut2.gameObject.SetActive(true);
			vitesBut2.localPosition= new Vector3(yan, dikeyiBul(40), 0);
			vitesBut.localPosition= new Vector3(yan, dikeyiBul(-98), 0);
		}
		else	//Otomatik
		{
			r= 8; if(qq.vitesYonu < 0)r= 9; //Besbenzer
			vitesBut2.gameObject.SetActive(false);
			vitesBut.GetComponentInChildren<Text>().text = string.Empty; //Manuel vitesi yaz yoklamasini geç
			vitesBut.localPosition= new Vector3(yan, dikeyiBul(-40), 0);
		}
		
		vitesBut.GetComponent<RawImage>().texture= ico[r];
		vitesBut.GetComponent<RawImage>().rectTransform.sizeDelta = p;
	}
	
	void sesAyari(float value)
	{
		// Volume range is 0.2–1.0; slider 0.5 gives 0.6.
		qq.sesSev= 0.2f+0.8f*value;
	}
	
	void dirHassasiyeti(float value)
	{
		// Steering sensitivity range is 0.1–1.0.
		dirHas= 0.1f+0.9f*value;
	}

	///////////Firmada Bisiler/////////////
	void customGorevler()	//100    81 ile 95 arasındaki araba özelleştirmeler
	{
		// Codes 70–84 pick a segment (cusNo 0–14); 86–90 are actions; 85 does nothing.
		if(qq.gorNo > 69 && qq.gorNo < 85) customSegment();
		else if(qq.gorNo == 86) customPreview();

		else if(qq.gorNo == 87) customNext();
		else if(qq.gorNo == 88) customReset();
		else if(qq.gorNo == 89) customSatinal();
		else if(qq.gorNo == 90) customMerkeziKapat();	//verilen bi konuma göre ana menüye dönsün
	}
	
	void customReset()
	{
		anaBakis();
		cusCont.kaydaDon();	//sıfırla
		customSec(false);
	}
	
	void customSegment()	///Kendi aracını topla
	{
		cusNo= qq.gorNo-70;
		cusCont.kaydaDon();	//sıfırla

		customSec(true);
		
		// Segments 0–11 and 14 use the general camera positions; 12 and 13 use fixed yaws.
		if(cusNo < 12 || cusNo==14)	camPozisyonlar();	//Lastik - Direksiyon - Egsoz Bogazi ise
		if(cusNo == 12) camPos2(150, 2);
		if(cusNo == 13) camPos2(100, 2);
		
		cusText.text = string.Empty;
	}
	
	void customSatinal()
	{
		customSec(false);
		
		cusCont.buySelected();
		
		anaBakis();
		
		mesajCusParcaAlindi();
	}
	
	void mesajCusParcaAlindi()
	{
		// Only a positive price is deducted and saved; −1 selects message 10, and segments 3–4
		// select message 11.
		if(cusFiyati>0)
		{
			kazanc-= cusFiyati;
			kayitA(61, kazanc);
		}
		
		if(cusFiyati==-1)	mesajMetni(10);
		else if(cusNo > 2 && cusNo < 5)	mesajMetni(11);	//Teker beedava hediye mesajı
		else mesajMetni(6);
		
		mesajButonlariSet(0, -60, false);
		metinKonumu(40, -40, 156, 1);
		mesajPenSet(7, 0, 300, 500, 220, 4);
	}

	
	void customSec(bool sc)
	{
		cusUst.gameObject.SetActive(sc);
		cusKapaBut.gameObject.SetActive(!sc);
		customAlBut.gameObject.SetActive(false);
	}
	
	void camPos2(int a, int h)
	{
		qq.camModu = 5;
		qq.camTac= false;
		// Yaw is set first so kto.forward already reflects it when the camera is placed 10 units
		// behind and h units up.
		kto.eulerAngles = Vector3.up*a;
		kto.position = cusCekici.position + kto.forward*-10 + Vector3.up*h;
	}
}
