/*
 * Part of the menu and scene controller. It covers a localized phrase table chosen by dill,
 * keyboard input, and a mouse-dragged steering wheel drawn with OnGUI. It also holds a district
 * placement editor that loads, moves and re-exports positions, and a free-fly mode for the kto
 * transform. Input results go through the shared qq component as the cr1..cr8 axes, gorNo screen
 * requests and prsGor key states. The keyboard, mouse and editor routines are meant to be called
 * every frame, since they rely on GetKeyDown and GetMouseButtonDown edges.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public partial class MenuYonet : MonoBehaviour
{
    /// <summary>
    /// A named point on a 2D plane.
    /// </summary>
    public struct station
    {
        public string name;
        public Vector2 pos;

        public station(string name, Vector2 pos)
        {
            this.name = name;
            this.pos = pos;
        }
    }

    /// <summary>
    /// Maps a phrase number sn to its text in language dill (0 Turkish, 1 English, 2 Portuguese, 3
    /// Russian, 4 German). Numbers 5 and 6, numbers above 24, and dill values outside 0..4 set
    /// nothing, so the method then returns whatever the shared str field already held.
    /// </summary>
    string sozcukler(int sn)
    {

        if (sn == 1)
        {
            if (dill == 0) str = "Yok";
            if (dill == 1) str = "None";
            if (dill == 2) str = "Não";
            if (dill == 3) str = "нет";
            if (dill == 4) str = "Nein";
        }

        if (sn == 2)
        {
            if (dill == 0) str = "Güç: \nFiyat: ";
            if (dill == 1) str = "Power: \nPrice: ";
            if (dill == 2) str = "Poder: \nPrice: ";
            if (dill == 3) str = "Cилы: \nPrice: ";
            if (dill == 4) str = "Pferdestärke: \nPrice: ";
        }

        if (sn == 3)
        {
            if (dill == 0) str = "Vites: Auto";
            if (dill == 1) str = "Transmission: Auto";
            if (dill == 2) str = "Transmissão: Auto";
            if (dill == 3) str = "Коробка передач: Авто";
            if (dill == 4) str = "Automatikgetriebe";
        }

        if (sn == 4)
        {
            if (dill == 0) str = "Vites: Manuel";
            if (dill == 1) str = "Transmission: Manual";
            if (dill == 2) str = "Transmissão: Manual";
            if (dill == 3) str = "Коробка передач: Механическая";
            if (dill == 4) str = "Schaltgetriebe";
        }
        
        if (sn == 7)
        {
            if (dill == 0) str = "Yükleniyor...";
            if (dill == 1) str = "Loading...";
            if (dill == 2) str = "Carregando...";
            if (dill == 3) str = "Загрузка...";
            if (dill == 4) str = "Wird geladen...";
        }

        if (sn == 8)
        {
            if (dill == 0) str = "Fiyatı:";
            if (dill == 1) str = "Price:";
            if (dill == 2) str = "Preço:";
            if (dill == 3) str = "Цена:";
            if (dill == 4) str = "Preis:";
        }

        if (sn == 9)
        {
            if (dill == 0) str = "\n(Paranız yeterli değil!)";
            if (dill == 1) str = "\n(Not enough money!)";
            if (dill == 2) str = "\n(Dinheiro insuficiente!)";
            if (dill == 3) str = "\n(Недостаточно средств!)";
            if (dill == 4) str = "\n(Nicht genug Geld!)";
        }

        if (sn == 10)
        {
            if (dill == 0) str = "Mevcut aksesuarınız";
            if (dill == 1) str = "Existing item";
            if (dill == 2) str = "Item existente";
            if (dill == 3) str = "Существующий продукт";
            if (dill == 4) str = "Existierendes Produkt";
        }

        if (sn == 11)
        {
            if (dill == 0) str = "Mevcut aksesuarı kaldır";
            if (dill == 1) str = "Remove existing item";
            if (dill == 2) str = "Remover item existente";
            if (dill == 3) str = "Удалить существующий продукт";
            if (dill == 4) str = "Vorhandenes Produkt entfernen";
        }

        if (sn == 12)
        {
            if (dill == 0) str = "Direksiyon kontrol: Döndürme";
            if (dill == 1) str = "Steering Wheel: Rotate";
            if (dill == 2) str = "Volante: Girar";
            if (dill == 3) str = "Руль: Вращаться";
            if (dill == 4) str = "Lenkrad: Rotieren";
        }

        if (sn == 13)
        {
            if (dill == 0) str = "Direksiyon kontrol: Oklar";
            if (dill == 1) str = "Steering Wheel: Arrows";
            if (dill == 2) str = "Volante: Setas";
            if (dill == 3) str = "Руль: Cтрелка";
            if (dill == 4) str = "Lenkrad: Pfeile";
        }

        if (sn == 14)
        {
            if (dill == 0) str = "Direksiyon kontrol: Gyro";
            if (dill == 1) str = "Steering Wheel: Gyro";
            if (dill == 2) str = "Volante: Giroscópio";
            if (dill == 3) str = "Руль: Гироскоп";
            if (dill == 4) str = "Lenkrad: Gyro";
        }

        if (sn ==  15) { if (dill == 0) str = "Trafik: Düşük"; if (dill == 1) str = "Traffic Density: Low"; if (dill == 2) str = "Densidade de Tráfego: Baixa"; if (dill == 3) str = "Плотность движения: Низкая"; if (dill == 4) str = "Verkehrsdichte: Gering"; }
        if (sn ==  16) { if (dill == 0) str = "Trafik: Orta"; if (dill == 1) str = "Traffic Density: Medium"; if (dill == 2) str = "Densidade de Tráfego: Média"; if (dill == 3) str = "Плотность движения: Средняя"; if (dill == 4) str = "Verkehrsdichte: Mittlere"; }
        if (sn ==  17) { if (dill == 0) str = "Trafik: Yoğun"; if (dill == 1) str = "Traffic Density: High"; if (dill == 2) str = "Densidade de Tráfego: Alta"; if (dill == 3) str = "Плотность движения: Высокая"; if (dill == 4) str = "Verkehrsdichte: Hohe"; }
        if (sn ==  18) { if (dill == 0) str = "Gece/Gündüz: Açık"; if (dill == 1) str = "Day/Night Cycle: On"; if (dill == 2) str = "Dia/Noite: Ligar"; if (dill == 3) str = "День/Ночь: Включение"; if (dill == 4) str = "Tag/Nacht: Anschalten"; }
        if (sn ==  19) { if (dill == 0) str = "Gece/Gündüz: Kapalı"; if (dill == 1) str = "Day/Night Cycle: Off"; if (dill == 2) str = "Dia/Noite: Desligar"; if (dill == 3) str = "День/Ночь: Выключение"; if (dill == 4) str = "Tag/Nacht: Ausschalten"; }
								
		if (sn ==  20) { if (dill == 0) str = "Ayarlar"; if (dill == 1) str = "Settings"; if (dill == 2) str = "Configurações"; if (dill == 3) str = "Настройки"; if (dill == 4) str = "Einstellungen"; }
        if (sn ==  21) { if (dill == 0) str = "Çekici sesi"; if (dill == 1) str = "Truck sound"; if (dill == 2) str = "Som do caminhão"; if (dill == 3) str = "Звук грузовика"; if (dill == 4) str = "LKW-Sound"; }
        if (sn ==  22) { if (dill == 0) str = "Görüş mesafesi: Kısa"; if (dill == 1) str = "View distance: Near"; if (dill == 2) str = "Distância de visão: Baixa"; if (dill == 3) str = "Посмотреть расстояние: Низкий"; if (dill == 4) str = "Sichtweite: Nah"; }
        if (sn ==  23) { if (dill == 0) str = "Görüş mesafesi: Orta"; if (dill == 1) str = "View distance: Medium"; if (dill == 2) str = "Distância de visão: Média"; if (dill == 3) str = "Посмотреть расстояние: Средняя"; if (dill == 4) str = "Sichtweite: Mittel"; }
        if (sn ==  24) { if (dill == 0) str = "Görüş mesafesi: Uzun"; if (dill == 1) str = "View distance: Far"; if (dill == 2) str = "Distância de visão: Longe"; if (dill == 3) str = "Посмотреть расстояние: далеко"; if (dill == 4) str = "Sichtweite: Weit"; }
		return str;
    }

    /// <summary>
    /// Shows one message in metinA and blanks the other two text fields.
    /// </summary>
    void sadeceMetinA(string tx)
    {
        metinA.text = tx;
        metinB.text = string.Empty;
        metinC.text = string.Empty;
    }

    /// <summary>
    /// Per-frame keyboard handling. Escape on screen 12 returns to the map menu. In free-fly mode,
    /// the axes that KlavyeKontrolu builds move and turn kto directly and are then zeroed, so each
    /// frame's change is applied only once.
    /// </summary>
    void gelistirici()
    {
        if (qq.ekrNo == 12 && Input.GetKeyDown(KeyCode.Escape))
        {
            haritaMenuyeGec();
        }

        KlavyeKontrolu();

        if (Input.anyKeyDown)
        {
            klavye2();
        }

        if (manuel)
        {
            // cr3 moves along kto's up axis ×2, cr1 moves forward ×100, and cr2 turns around world
            // up ×50 degrees.
            kto.localPosition += kto.up * qq.cr3 * 2;
            kto.localPosition += kto.forward * qq.cr1 * 100;
            kto.eulerAngles += Vector3.up * qq.cr2 * 50;
            qq.cr1 = qq.cr2 = qq.cr3 = 0f;
        }
    }

    /// <summary>
    /// Steering wheel drag. A press inside dirAlan starts a drag and stores the unsigned angle
    /// (0..180) between screen-up and the pointer relative to the wheel center. While the button is
    /// held, dirDondur is called. After release, dirAci eases back toward 0 by 10% of the gap per
    /// frame.
    /// </summary>
    void mouseKontrol()
    {
        tp = tcPos(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))
        {
            tp = tcPos(Input.mousePosition);
            if (icindeyse(dirAlan))
            {
                dirBegin = true;
                dirTmpDeg = Vector2.Angle(Vector2.up, tp - dirAlan.center);
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            dirBegin = false;
        }

        if (Input.GetMouseButton(0))
        {
            tp = tcPos(Input.mousePosition);
            if (dirBegin)
            {
                dirDondur();
            }
        }

        if (!dirBegin)
        {
            dirAci = Mathf.Lerp(dirAci, 0f, 0.1f);
        }
    }

    /// <summary>
    /// Builds the shared input axes from the keyboard. Each held key moves its axis by 2 units per
    /// second, clamped to ±1, so a full deflection takes 0.5 s.
    /// </summary>
    void KlavyeKontrolu()
    {
        float adim = 2f * Time.deltaTime;

        if (Input.GetKey("up")) cr1(adim);
        else if (Input.GetKey("down")) cr1(-adim);
        else if (qq.prsGor[1] < 1) qq.cr1 = 0f;

        // prsGor entries record key state: 1 on press and 2 on release.
        if (Input.GetKeyDown("up")) qq.prsGor[1] = 1;
        if (Input.GetKeyUp("up")) qq.prsGor[1] = 2;
        if (Input.GetKeyDown("down")) qq.prsGor[2] = 1;
        if (Input.GetKeyUp("down")) qq.prsGor[2] = 2;

        // Steering is skipped while prsGor[3] or prsGor[4] is 1.
        if (qq.prsGor[3] != 1 && qq.prsGor[4] != 1)
        {
            if (!manuel)
            {
                // Steering slows with speed. The factor is 0.8 − 0.005 × aHizi, with aHizi held
                // within 20..80. That gives 0.7 at 20 or below, 0.55 at 50 and 0.4 at 80 or above,
                // before the drHs() factor is applied.
                adim *= 0.8F - 0.005F * Mathf.Min(Mathf.Max(20F, aHizi), 80F);
                adim *= drHs();
            }

            if (Input.GetKey("right")) cr2(adim);
            else if (Input.GetKey("left")) cr2(-adim);
            else qq.cr2 = 0f;

        }

        // adim here may already include the steering reduction, so the w and s rate depends on the
        // path taken above.
        adim = 5f * adim;
        if (Input.GetKey("w")) cr3(adim);
        else if (Input.GetKey("s")) cr3(-adim);
        else qq.cr3 = 0f;

        // When none of z, c, x or v is held, cr8 keeps its last value.
        if (Input.GetKey("z")) qq.cr8 = 1;
        else if (Input.GetKey("c")) qq.cr8 = 2;
        else if (Input.GetKey("x")) qq.cr8 = 3;
        else if (Input.GetKey("v")) qq.cr8 = 4;
    }

    /// <summary>
    /// Each helper adds a step to its qq axis and clamps the result to [-1, 1].
    /// </summary>
    void cr1(float d) { qq.cr1 = Mathf.Clamp(qq.cr1 + d, -1f, 1f); }
    void cr2(float d) { qq.cr2 = Mathf.Clamp(qq.cr2 + d, -1f, 1f); }
    void cr3(float d) { qq.cr3 = Mathf.Clamp(qq.cr3 + d, -1f, 1f); }
    void cr4(float d) { qq.cr4 = Mathf.Clamp(qq.cr4 + d, -1f, 1f); }
    void cr5(float d) { qq.cr5 = Mathf.Clamp(qq.cr5 + d, -1f, 1f); }

    /// <summary>
    /// District placement editor. A left click above screen row 80 moves the selected district
    /// marker to the click, shifted by (-640, -400). The click is also converted back into data
    /// coordinates for the current entry. K writes the table into str. The arrow keys step the
    /// selection by ±1 or ±10.
    /// </summary>
    void ilceYerlestir()
    {
        if (Input.GetMouseButtonDown(0))
        {
            ff = Input.mousePosition.y;
            if (ff < 80f) return;

            if (hedefSehir)
            {
                v3 = Input.mousePosition + new Vector3(-640f, -400f, 0f);
                hedefSehir.localPosition = v3;

                ilceX[alternatif] = ekrandanDataya(v3.x, revize.x);
                ilceZ[alternatif] = ekrandanDataya(v3.y, revize.y);
            }
        }

        if (Input.GetKeyDown(KeyCode.K))
        {
            ilceYerleriRevize();
        }
        if (Input.GetKeyDown("up")) ilceYeri(1);
        if (Input.GetKeyDown("down")) ilceYeri(-1);
        if (Input.GetKeyDown("right")) ilceYeri(10);
        if (Input.GetKeyDown("left")) ilceYeri(-10);
    }

    /// <summary>
    /// Inverse of the on-screen scaling. For example, screen 300 with revize 100 and olcek 2 gives
    /// 100.
    /// </summary>
    float ekrandanDataya(float ekranDeger, float revizeDeger)
    {
        return (ekranDeger - revizeDeger) / olcek;
    }

    void ilceYeri(int n)
    {
        // The index is clamped, so stepping past either end stays on the first or last district.
        alternatif = Mathf.Clamp(alternatif + n, 0, ilceN - 1);
        hedefSehir.localPosition = posConvert(new Vector2(ilceX[alternatif], ilceZ[alternatif]));
        str = ilceler[alternatif];
    }

    /// <summary>
    /// Loads the district table from a text resource. Each non-empty line holds a name, an x and a
    /// z separated by tabs, and sets the array sizes through ilceN. Invariant culture makes the
    /// numbers parse with a dot as the decimal point whatever the device locale is. A line with
    /// fewer than three fields throws.
    /// </summary>
    void araIlceler()
    {
        TextAsset dt = Resources.Load("İlçeler/İlçeler") as TextAsset;
        string[] lines = dt.text.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        int n = lines.Length;
        
        ilceN = n;
        ilceX = new float[n];
        ilceZ = new float[n];
        ilceler = new string[n];

        for (int i = 0; i < n; i++)
        {
            string[] r = lines[i].Split('\t');
            ilceler[i] = r[0];
            ilceX[i] = float.Parse(r[1], System.Globalization.CultureInfo.InvariantCulture);
            ilceZ[i] = float.Parse(r[2], System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Writes the table back into str in the same tab-separated layout, with CRLF between lines and
    /// none after the last. It indexes ilceN - 1, so it needs at least one district loaded.
    /// </summary>
    void ilceYerleriRevize()
    {
        str = string.Empty;
        for (int i = 0; i < ilceN - 1; i++)
        {
            str += ilceler[i] + "\t" + ilceX[i] + "\t" + ilceZ[i] + "\r\n";
        }
        str += ilceler[ilceN - 1] + "\t" + ilceX[ilceN - 1] + "\t" + ilceZ[ilceN - 1] ;
    }

    /// <summary>
    /// Developer keys: Tab, End and Home request screens 104, 26 and 27 through qq.gorNo. F9 enters
    /// free-fly mode and L calls GaleriyiGezMsj1.
    /// </summary>
    void klavye2()
    {
        if (Input.GetKeyDown("tab")) qq.gorNo = 104;
        if (Input.GetKeyDown("end")) qq.gorNo = 26;
        if (Input.GetKeyDown("home")) qq.gorNo = 27;
        if (Input.GetKeyDown(KeyCode.F9)) manuelGez();
        if (Input.GetKeyDown("l")) GaleriyiGezMsj1();

    }

    /// <summary>
    /// Enters free-fly mode once. It detaches kto, keeps only its yaw, tags it "Cars" and makes the
    /// tractor's Rigidbody kinematic. A collider-less cube is also attached at kto's origin as a
    /// visible marker.
    /// </summary>
    void manuelGez()
    {
        if (manuel) return;
        manuel = true;

        kto.SetParent(null);
        ff = kto.localEulerAngles.y;
        kto.localEulerAngles = Vector3.up * ff;
        kto.tag = "Cars";
        GameObject isaretKupu = GameObject.CreatePrimitive(PrimitiveType.Cube);
        Destroy(isaretKupu.GetComponent<BoxCollider>());
        isaretKupu.transform.SetParent(kto);
        isaretKupu.transform.localPosition = Vector3.zero;
        isaretKupu.transform.localEulerAngles = Vector3.zero;
        Cekici.GetComponent<Rigidbody>().isKinematic = true;
    }

    /// <summary>
    /// Fits the klavuz box to the trailer found as "DorseYuk". Its length comes from dorseBoyu,
    /// with the same rotation and a position raised by 2 units.
    /// </summary>
    void dorseMerkezi()
    {
        obj = GameObject.Find("DorseYuk").transform;
        ff = obj.GetComponentInChildren<DorseNitelikleri>().dorseBoyu;
        klavuz.localScale = new Vector3(1f, 3f, ff);
        klavuz.localEulerAngles = obj.localEulerAngles;
        klavuz.localPosition = obj.localPosition + Vector3.up * 2f;
    }

    /// <summary>
    /// Builds a 400×400 texture of alternating 5-pixel blue and red columns, draws a white sine
    /// curve three pixels thick around row 90, and shows it on koseNaviBut. Apply(false) uploads
    /// the pixels without recomputing mipmaps.
    /// </summary>
    void yeniTexture()
    {
        Texture2D tx = new Texture2D(400,400);
        for (int x = 0; x < tx.width; x++)
        {
            for (int y = 0; y < tx.height; y++)
            {
                if (x % 10 < 5) tx.SetPixel(x, y, Color.blue);
                else tx.SetPixel(x, y, Color.red);
            }
        }

        for (int x = 0; x < tx.width; x++)
        {
            int y = (int)(Mathf.Sin(x * 0.02f) * 140f);
            tx.SetPixel(x, 90 + y, Color.white);
            tx.SetPixel(x, 91 + y, Color.white);
            tx.SetPixel(x, 89 + y, Color.white);
        }

        tx.Apply(false);
        koseNaviBut.GetComponent<RawImage>().texture = tx;
    }
    void OnGUI()
    {
        if (level == 0) return;

        // The wheel is drawn only on screen 12 with dirTipi 0, which appears to be the
        // rotate-by-drag steering mode.
        if (qq.ekrNo == 12 && dirTipi == 0)
        {
            // The matrix is reset to identity before rotating, so the rotation starts fresh each
            // call. Restoring it afterward keeps any later GUI drawing from being rotated.
            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);
            Matrix4x4 backupMat = GUI.matrix;
            GUIUtility.RotateAroundPivot(dirAci, dirAlan.center);
            GUI.DrawTexture(dirAlan, res[11]);
            GUI.matrix = backupMat;
        }
    }
}
