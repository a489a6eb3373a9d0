using UnityEngine;
using UnityEngine.UI;

public partial class MenuYonet : MonoBehaviour
{
	// Rota arama: rotaUcuMs hedefe yol boyu (-1 henüz yok), rotaUcuNo hedefe doğru sonraki kavşak,
	// rotaYolNo o kavşağa giden yol, rotaKapali en kısa yolu kesinleşmiş kavşaklar.
	int[] rotaYolNo;
	bool[] rotaKapali;

	//******************** MENÜ YAPICILARI **********************

	// Yapıcılar yeni öğeyi obj'de bırakır; yerini çağıran objPos ile verir.
	void resimEkle(Transform prn, float w, float h, int i)
	{
		obj = Instantiate(ressim, prn);
		obj.GetComponent<RectTransform>().sizeDelta = new Vector2(w, dikeyiBul(h));
		obj.GetComponent<RawImage>().texture = ico[i];
		// Resimler dokunmayı tutmaz; tutması gereken (BuyukHarita, Mesajlar) sonradan açılır.
		obj.GetComponent<RawImage>().raycastTarget = false;
	}

	void buttonEkle(Transform prn, float w, float h, int i, int gNo, string tx)
	{
		obj = Instantiate(butClc, prn);
		obj.GetComponent<RectTransform>().sizeDelta = new Vector2(w, dikeyiBul(h));
		obj.GetComponent<RawImage>().texture = ico[i];
		obj.gameObject.AddComponent<ClickEkle>().gNo = gNo;
		// Yazı 0. çocukta; menü gizliyken de bulunsun diye GetChild.
		obj.GetChild(0).GetComponent<Text>().text = tx;
	}

	void butPrsEkle(Transform prn, float w, float h, int i, int pNo)
	{
		obj = Instantiate(butClc, prn);
		obj.GetComponent<RectTransform>().sizeDelta = new Vector2(w, dikeyiBul(h));
		obj.GetComponent<RawImage>().texture = ico[i];
		obj.gameObject.AddComponent<PressEkle>().pNo = pNo;
		obj.GetChild(0).GetComponent<Text>().text = string.Empty;
	}

	void textEkle(Transform prn, int x, int y, int w, int h, int sz)
	{
		obj = Instantiate(textt, prn);
		obj.GetComponent<RectTransform>().sizeDelta = new Vector2(w, dikeyiBul(h));
		obj.localPosition = new Vector3(x, dikeyiBul(y), 0);
		obj.GetComponent<Text>().fontSize = sz;
	}

	void spriteEkle(Transform prn, float w, float h, int i)
	{
		obj = Instantiate(immage, prn);
		obj.GetComponent<RectTransform>().sizeDelta = new Vector2(w, dikeyiBul(h));
		obj.GetComponent<Image>().sprite = spr[i];
	}

	void panelEkle(Transform prn, float w, float h, int i)
	{
		obj = Instantiate(pannel, prn);
		obj.GetComponent<RectTransform>().sizeDelta = new Vector2(w, dikeyiBul(h));
		obj.GetComponent<RawImage>().texture = res[i];
	}

	void sliderEkle(Transform prn, int x, int y, int w, int h)
	{
		obj = Instantiate(slider, prn);
		obj.GetComponent<RectTransform>().sizeDelta = new Vector2(w, dikeyiBul(h));
		// y dikeyiBul'dan geçmiş gelir.
		obj.localPosition = new Vector3(x, y, 0);
	}

	void objPos(float x, float y)
	{
		obj.localPosition = new Vector3(x, dikeyiBul(y), 0);
	}

	void objTextSet(float x, float y, Color cl, int sz, string tx)
	{
		Text t = obj.GetChild(0).GetComponent<Text>();
		t.transform.localPosition = new Vector3(x, y, 0);
		t.color = cl;
		t.fontSize = sz;
		if (tx != string.Empty) t.text = tx;	//boşsa düğmenin yazısı kalır
	}

	void transPos(Transform t, float x, float y)
	{
		t.localPosition = new Vector3(x, dikeyiBul(y), 0);
	}

	void buttonR(string nm, int i)
	{
		GameObject.Find(nm).GetComponent<RawImage>().texture = ico[i];
	}

	void buttonTx(string nm, string tx)
	{
		GameObject.Find(nm).GetComponentInChildren<Text>().text = tx;
	}

	void buttonY(string nm, int y)
	{
		Transform t = GameObject.Find(nm).transform;
		t.localPosition = new Vector3(t.localPosition.x, dikeyiBul(y), 0);
	}

	void ekranKatsayisi()
	{
		// Tuval 1280 genişliğe göre ölçeklenir, yüksekliği ekranın oranıyla değişir: 1280x800'de 1,
		// 1920x1080'de 0.9.
		ekrKatSay = (Screen.height / (float)Screen.width) * (1280f / 800f);
	}

	float dikeyiBul(float y)
	{
		return y * ekrKatSay;
	}

	//******************** KAYITLAR **********************

	int oku(int n)
	{
		return PlayerPrefs.GetInt("Kyt" + n);
	}

	void kaydet(int n, int v)
	{
		PlayerPrefs.SetInt("Kyt" + n, v);
		PlayerPrefs.Save();
	}

	void kayitA(int n, int v)	//PlayerPrefs.Save sonra çağırandan
	{
		PlayerPrefs.SetInt("Kyt" + n, v);
	}

	//******************** KONTROLLER **********************

	void tcAlanlariSet()
	{
		// Direksiyon sol altta, kenarı ekran yüksekliğinin 0.36'sı (GUI: sol üst köşe, y aşağı).
		ff = Screen.height * 0.36f;
		dirAlan = new Rect(Screen.height * 0.05f, Screen.height * 0.97f - ff, ff, ff);
	}

	Vector2 tcPos(Vector2 p)
	{
		return new Vector2(p.x, Screen.height - p.y);
	}

	bool icindeyse(Rect r)
	{
		if (tp.x > r.x && tp.x < r.x + r.width && tp.y > r.y && tp.y < r.y + r.height) return true;
		return false;
	}

	void dirTouchileKontrol()
	{
		if (qq.ekrNo != 12 || dirTipi != 0) { dirBegin = false; return; }

		// Dokunma yoksa fare ile.
		if (Input.touches.Length < 1) mouseKontrol();
		else
		{
			foreach (Touch t in Input.touches)
			{
				tp = tcPos(t.position);
				if (t.phase == TouchPhase.Began)
				{
					if (!dirBegin && icindeyse(dirAlan))
					{
						dirBegin = true;
						dirTcId = t.fingerId;
						dirTmpDeg = Vector2.Angle(Vector2.up, tp - dirAlan.center);
					}
				}
				else if (dirBegin && t.fingerId == dirTcId)
				{
					if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) dirBegin = false;
					else if (t.phase == TouchPhase.Moved) dirDondur();
				}
			}
			// Bırakılınca direksiyon kendini toplar (mouseKontrol gibi).
			if (!dirBegin) dirAci = Mathf.Lerp(dirAci, 0f, 0.1f);
		}
		qq.cr2 = dirAci / maxAci;
	}

	void dirDondur()
	{
		// Açı işaretsiz (0 alt, 180 üst; GUI'de Vector2.up aşağı bakar). Merkezin sağında açı
		// azalırken, solunda artarken parmak saat yönünde döner; saat yönü sağa (+) demek.
		Vector2 d = tp - dirAlan.center;
		ff = Vector2.Angle(Vector2.up, d);
		float fark = ff - dirTmpDeg;
		dirTmpDeg = ff;
		if (d.x > 0) fark = -fark;
		dirAci = Mathf.Clamp(dirAci + fark, -maxAci, maxAci);
		qq.cr2 = dirAci / maxAci;
	}

	float drHs()
	{
		// dirHas 0.1..1 (ayar çubuğu 0..1): çarpan 0.6..1.5, çubuğun ortası 1 civarı.
		return 0.5f + dirHas;
	}

	void dirOklarlaKontrol()
	{
		// Klavye ile aynı hız: hızlandıkça yavaşlar, hassasiyetle ölçeklenir.
		ff = 2f * Time.deltaTime * (0.8F - 0.005F * Mathf.Min(Mathf.Max(20F, aHizi), 80F)) * drHs();
		if (qq.prsGor[3] == 1) cr2(-ff);
		else if (qq.prsGor[4] == 1) cr2(ff);
		else qq.cr2 = Mathf.MoveTowards(qq.cr2, 0f, 3f * ff);	//bırakınca ortala
	}

	void dirGyroileKontrol()
	{
		// Telefon sağa yatınca gravity.x artar (sin açı); hassasiyet tamken yaklaşık 34 derecede tam dönüş.
		ff = Mathf.Clamp(Input.gyro.gravity.x * 1.2f * drHs(), -1f, 1f);
		qq.cr2 = Mathf.Lerp(qq.cr2, ff, 0.2f);
	}

	void gazAnimasyonu()
	{
		if (qq.prsGor[1] == 1) gazBut.localScale = Vector3.Lerp(gazBut.localScale, Vector3.one * 0.9f, 0.3f);
		else
		{
			gazBut.localScale = Vector3.Lerp(gazBut.localScale, Vector3.one, 0.3f);
			if (gazBut.localScale.x > 0.99f) { gazBut.localScale = Vector3.one; qq.prsGor[1] = 0; }
		}
	}

	void frenAnimasyonu()
	{
		if (qq.prsGor[2] == 1) frenBut.localScale = Vector3.Lerp(frenBut.localScale, Vector3.one * 0.9f, 0.3f);
		else
		{
			frenBut.localScale = Vector3.Lerp(frenBut.localScale, Vector3.one, 0.3f);
			if (frenBut.localScale.x > 0.99f) { frenBut.localScale = Vector3.one; qq.prsGor[2] = 0; }
		}
	}

	void retarderKontrol()
	{
		if (qq.pointY < 0)	//basıldı: başlangıç
		{
			downY = -qq.pointY;
			rtdCur = qq.rtd;
		}
		else	//sürükleniyor: aşağı her 30 birim bir kademe
		{
			ff = (downY - qq.pointY) * 1280f / Screen.width;
			int r = Mathf.Clamp(rtdCur + (int)(ff / 30f), 0, 5);
			if (r != qq.rtd)
			{
				qq.rtd = r;
				rtdText.text = string.Empty + r;
				retGorseli.localEulerAngles = Vector3.forward * (-9f * r);
				arcIslet.retarderSet();
			}
		}
		qq.pointY = 0;
	}

	void frameSay()
	{
		// hiz km/sa; sürüş ekranında geçen süreyle metre eklenir. Menüde araç durduğu için sayılmaz.
		if (qq.ekrNo == 12) topMt += Mathf.Abs(qq.hiz) / 3.6f * Time.deltaTime;
	}

	//******************** NAVİGASYON **********************

	Vector2 kvPos(int n)
	{
		return map.nodeList[n].pos;
	}

	int cevKavSayisi(int n)
	{
		return map.nodeList[n].connections.GetLength(0);
	}

	float cekiciyeMesafe(Vector2 p)
	{
		Vector3 c = Cekici.position - mapMan.getOffset();
		return Vector2.Distance(new Vector2(c.x, c.z), p);
	}

	float yukseklik(Vector2 p)
	{
		// mapManager.yukseklik gibi: harita noktası + offset, 5000'den aşağı, katman 12 arazi.
		RaycastHit hit;
		Ray ray = new Ray(new Vector3(p.x, 5000f, p.y) + mapMan.getOffset(), Vector3.down);
		if (Physics.Raycast(ray, out hit, 10000f, 1 << 12)) return hit.point.y;
		return 0;
	}

	float yolBoyu(int yol, int a, int b)
	{
		Vector2[] p = map.roadList[yol].pos;
		float m = 0;
		for (int i = a; i < b; i++) m += Vector2.Distance(p[i], p[i + 1]);
		return m;
	}

	/// <summary>
	/// gelKavNo'dan ytsNo'ya yol uzunluklarıyla en kısa rota. Arama hedeften başlar, gelKavNo
	/// kesinleşince durur; naviKavNo rotadaki kavşaklar (gelKavNo ilk, sonuncudan sonra -1, kalanı
	/// -2), naviYolNo her kavşaktan çıkılan yol.
	/// </summary>
	void kavsaktaYonBul()
	{
		int n = map.nodeList.Length;
		rotaUcuMs = new int[n]; rotaUcuNo = new int[n];
		rotaYolNo = new int[n]; rotaKapali = new bool[n];
		for (int i = 0; i < n; i++) { rotaUcuMs[i] = -1; rotaUcuNo[i] = -1; rotaYolNo[i] = -1; }
		rotaUcuMs[ytsNo] = 0;

		do { kavsaktaYonBulAlt(); } while (merKavNo > -1 && merKavNo != gelKavNo);

		for (int i = 0; i < 34; i++) { naviKavNo[i] = -2; naviYolNo[i] = -1; }
		rotaKav = 0;
		int k = gelKavNo;
		if (rotaUcuMs[k] < 0) k = -1;	//ulaşılamıyor
		while (k > -1 && rotaKav < 34)
		{
			naviKavNo[rotaKav] = k;
			naviYolNo[rotaKav] = rotaYolNo[k];
			rotaKav++;
			k = rotaUcuNo[k];	//hedefte -1
		}
		if (rotaKav < 34) naviKavNo[rotaKav] = -1;
	}

	/// <summary>
	/// Aramanın bir adımı: açık kavşaklardan hedefe en yakını merKavNo olur ve kesinleşir,
	/// komşuları bu kavşak üzerinden kısalıyorsa güncellenir. Açık kavşak kalmadıysa merKavNo -1.
	/// </summary>
	void kavsaktaYonBulAlt()
	{
		merKavNo = -1;
		int enKisa = int.MaxValue;
		for (int i = 0; i < rotaUcuMs.Length; i++)
		{
			if (!rotaKapali[i] && rotaUcuMs[i] > -1 && rotaUcuMs[i] < enKisa) { enKisa = rotaUcuMs[i]; merKavNo = i; }
		}
		if (merKavNo < 0) return;
		rotaKapali[merKavNo] = true;

		int b = cevKavSayisi(merKavNo);
		for (int i = 0; i < b; i++)
		{
			int kom = map.nodeList[merKavNo].connections[i, 0];
			int yol = map.nodeList[merKavNo].connections[i, 1];
			int ms = enKisa + (int)yolBoyu(yol, 0, map.roadList[yol].pos.Length - 1);
			if (!rotaKapali[kom] && (rotaUcuMs[kom] < 0 || ms < rotaUcuMs[kom]))
			{
				rotaUcuMs[kom] = ms;
				rotaUcuNo[kom] = merKavNo;
				rotaYolNo[kom] = yol;
			}
		}
	}

	void konumlaYonlendir()
	{
		Vector2 kp = kvPos(gelKavNo);
		Vector2 hp;
		if (gelKavNo == ytsNo)	//son kavşak
		{
			hp = donNokta;
			// İstasyon yolu yüklüyse donNokta onun bu kavşaktaki ucu; ok o yolun içine baksın.
			if (!istasyonaDondur)
			{
				if (donNokta == map.roadList[isYolNo].pos[0]) hp = map.roadList[isYolNo].pos[1];
				else hp = map.roadList[isYolNo].pos[isYolLen - 1];
			}
		}
		else
		{
			// Rotanın çıkış yolunun bu kavşaktan sonraki noktası.
			int yol = naviYolNo[0];
			Vector2[] yp = map.roadList[yol].pos;
			if (map.roadList[yol].endNode1 == gelKavNo) hp = yp[1];
			else hp = yp[yp.Length - 2];
		}
		kavNaviOku.position = new Vector3(kp.x, yukseklik(kp) + 3f, kp.y) + mapMan.getOffset();
		kavNaviOku.eulerAngles = Vector3.up * yon360(kp, hp);
	}

	void istasyonCikisiOkYonu()
	{
		Vector2[] yp = map.roadList[isYolNo].pos;
		int uc1 = map.roadList[isYolNo].endNode1, uc2 = map.roadList[isYolNo].endNode2;
		int hedefimiz = ytsNo;
		if (karsiTaraf(yp[isNokNo], kvPos(ytsNo))) ytsNo = 40;	//naviPlus gibi

		// Yolun iki ucunun da hedefe uzaklığı bulunana dek aranır.
		gelKavNo = uc1;
		kavsaktaYonBul();
		while (merKavNo > -1 && !rotaKapali[uc2]) kavsaktaYonBulAlt();
		ytsNo = hedefimiz;

		float m1 = yolBoyu(isYolNo, 0, isNokNo) + rotaUcuMs[uc1];
		float m2 = yolBoyu(isYolNo, isNokNo, isYolLen) + rotaUcuMs[uc2];
		int yn = 1;	//endNode2 yönü
		if (m1 < m2) yn = -1;

		kavNaviOku.position = isPos + mapMan.getOffset() + Vector3.up * 3f;
		kavNaviOku.eulerAngles = Vector3.up * yon360(yp[isNokNo], yp[isNokNo + yn]);

		// Çıkıştaki ilk kavşakta yeniden yön verilsin (yuktenCayildi gibi).
		gelKavNo = -10;
	}
}
