/*
 * Each test starts a fresh game through Surus, issues the player's commands through K, and reads
 * the result from qq, from private fields of MenuYonet and AraciYapilandirIslet fetched by Alan,
 * and from the truck's wheels, needles, buttons and sounds. The helpers look up the current truck
 * through Cekici on every call, so they follow the truck chosen by the save keys passed to Surus.
 * Ayarla changes settings on the map screen and returns to driving, so a setting saved under keys
 * such as Kyt71 or Kyt72 takes effect during a test. Calistir must come before any test that needs
 * the truck to move.
 */
using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Oturum;

// Engine, handbrake, driving, gears, cruise, retarder, horn, smoke and steering, played
// through the host's driving scene with the player's commands.
public class SurusTestleri
{
    /// <summary>
    /// Read again on every call rather than cached, so it always points at the truck Surus just
    /// built.
    /// </summary>
    static AraciYapilandirIslet Arac { get { return Cekici.GetComponent<AraciYapilandirIslet>(); } }
    /// <summary>
    /// Reads a private AudioSource field of the truck's component by its field name; the tests use
    /// it for the starter, engine, handbrake, retarder and horn sounds.
    /// </summary>
    static AudioSource Ses(string ad) { return Alan<AudioSource>(Arac, ad); }
    static Transform Dugme(string ad) { return Alan<Transform>(Menu, ad); }
    static Color Renk(Transform t) { return t.GetComponent<RawImage>().color; }
    static Texture Doku(Transform t) { return t.GetComponent<RawImage>().texture; }
    /// <summary>
    /// The needle is the first child of the named pivot under the truck's first child; its local z
    /// angle is what the gauge shows.
    /// </summary>
    static Transform Igne(string ad) { return Cekici.transform.GetChild(0).Find(ad).GetChild(0); }
    /// <summary>
    /// Wheel0 and Wheel1 are the steered wheels; in a right turn Wheel1 gets the larger angle.
    /// </summary>
    static float Teker(int i) { return Cekici.transform.Find("Wheel" + i).GetComponent<WheelCollider>().steerAngle; }
    static float Yon { get { return Cekici.transform.eulerAngles.y; } }
    /// <summary>
    /// Signed distance moved along the truck's forward direction as it is at read time: positive is
    /// forward, negative is reversing.
    /// </summary>
    static float Ileri(Vector3 p0) { return Vector3.Dot(Cekici.transform.position - p0, Cekici.transform.forward); }
    static bool Gorunur(string ad) { return Dugme(ad).gameObject.activeSelf; }
    /// <summary>
    /// Tap 20 starts the engine; MotorCalisirVeDurur shows qq.start is 2 straight after the tap and
    /// 3 after the 70 wait.
    /// </summary>
    static void Calistir() { K("tikla 20"); K("bekle 70"); }
    // Settings from the map screen: the given buttons, close (saves) and back to driving.
    static void Ayarla(params string[] no) { K("tikla 21"); K("tikla 23"); foreach (string n in no) K("tikla " + n); K("tikla 69"); K("tikla 29"); }

    /// <summary>
    /// Engine cycle: tap 20 gives start 2, with the button scaled to 0.6 and the starter sound
    /// playing, then 3 (icon 69, engine sound); a second tap gives 5, then 0 after 60 (icon 68).
    /// </summary>
    [Fact]
    public void MotorCalisirVeDurur()
    {
        Surus();
        Transform but = Dugme("calistirBut");
        K("bas 1"); K("bekle 40"); K("birak 1");
        Assert.True(Math.Abs(Q.hiz) < 0.5f);   // no engine, no drive
        K("tikla 20");
        Assert.Equal(2, Q.start);
        Assert.Equal(0.6f, but.localScale.x, 3);
        Assert.True(Ses("marsSesi").isPlaying);
        K("bekle 70");
        Assert.Equal(3, Q.start);
        Assert.Same(Menu.ico[69], Doku(but));
        Assert.Equal(1f, but.localScale.x);
        Assert.True(Ses("motorSesi").isPlaying);
        // The engine's volume follows the sound level: at half the level, half as loud.
        Q.sesSev = 1f;
        K("bekle 150");
        float tam = Ses("motorSesi").volume;
        Q.sesSev = 0.5f;
        K("bekle 150");
        Assert.Equal(0.5f, Ses("motorSesi").volume / tam, 2);
        K("tikla 20");
        Assert.Equal(5, Q.start);
        K("bekle 60");
        Assert.Equal(0, Q.start);
        Assert.False(Ses("motorSesi").isPlaying);
        Assert.Same(Menu.ico[68], Doku(but));
        // 11 is the count the crash tests reach at a breakdown; set directly here, it makes the
        // start tap do nothing.
        Q.carpmaSay = 11;   // broken down
        Calistir();
        Assert.Equal(0, Q.start);
    }

    [Fact]
    public void ElFreniTutarVeYanipSoner()
    {
        Surus();
        Calistir();
        Transform but = Dugme("elFreniBut");
        Vector3 p0 = Cekici.transform.position;
        // The colours are sampled once per wait because the button blinks: both yellow and red
        // must appear while the gas is held, and the truck moves less than 0.1.
        K("tikla 19");
        Assert.True(Q.elFreni);
        Assert.True(Ses("elFreniCekSesi").isPlaying);
        K("bas 1");
        var renkler = new HashSet<Color>();
        for (int i = 0; i < 80; i++) { K("bekle 1"); renkler.Add(Renk(but)); }
        Assert.Contains(Color.yellow, renkler);
        Assert.Contains(Color.red, renkler);
        Assert.True(Math.Abs(Ileri(p0)) < 0.1f);
        // Gas is still held from the press above, so releasing the handbrake alone is enough for
        // the speed to pass 3 within 100.
        K("tikla 19");
        Assert.False(Q.elFreni);
        Assert.Equal(Color.white, Renk(but));
        Assert.True(Ses("elFreniBirakSesi").isPlaying);
        K("bekle 100");
        Assert.True(Q.hiz > 3);
    }

    [Fact]
    public void GazlaGiderFrenleDurur()
    {
        Surus();
        Calistir();
        // Fuel, rev needle and fuel needle are taken before driving, so each can be compared after
        // 600 of full gas.
        float yakit = Q.yakit, devir = Igne("DevirMerkez").localEulerAngles.z, yakitIgne = Igne("YakitMerkez").localEulerAngles.z;
        Vector3 p0 = Cekici.transform.position;
        K("bas 1"); K("bekle 600");
        Assert.True(Q.hiz > 15);
        Assert.True(Ileri(p0) > 20);
        Assert.True(int.Parse(Alan<Text>(Menu, "hizTx").text) > 12);
        Assert.True(Igne("HizMerkez").localEulerAngles.z > 5);
        Assert.True(Igne("DevirMerkez").localEulerAngles.z > devir + 10);
        Assert.True(Q.yakit < yakit);
        Assert.NotEqual(yakitIgne, Igne("YakitMerkez").localEulerAngles.z);
        Assert.False(Gorunur("vitesBut") || Gorunur("calistirBut") || Gorunur("elFreniBut"));
        K("birak 1"); K("bas 2");
        while (Q.hiz > 10) K("bekle 1");
        Assert.False(Gorunur("elFreniBut"));   // shown again only below 8
        while (Q.hiz > 7) K("bekle 1");
        Assert.True(Gorunur("vitesBut") && Gorunur("calistirBut") && Gorunur("elFreniBut"));
        K("bekle 100");
        Assert.True(Math.Abs(Q.hiz) < 0.5f);
    }

    [Fact]
    public void OtomatikVitesVeGeri()
    {
        Surus();
        Calistir();
        Transform but = Dugme("vitesBut");
        GameObject geriIsik = Cekici.transform.GetChild(0).Find("LightGeriVites").gameObject;
        // After 500 of gas the automatic box is in third or higher, so tap 26 is refused and the
        // direction stays 1.
        K("bas 1"); K("bekle 500");
        Assert.True(Q.vts >= 3);
        K("tikla 26");
        Assert.Equal(1, Q.vitesYonu);   // direction changes only in first gear
        // 250 of braking brings the gear down to first, and then tap 26 gives reverse: the reverse
        // light comes on, icon 9 is shown, and gas drives the truck backward (negative speed,
        // Ileri below -2).
        K("birak 1"); K("bas 2"); K("bekle 250"); K("birak 2"); K("bekle 50");
        Assert.Equal(1, Q.vts);
        K("tikla 26");
        Assert.Equal(-1, Q.vitesYonu);
        Assert.True(geriIsik.activeSelf);
        Assert.Same(Menu.ico[9], Doku(but));
        Vector3 p0 = Cekici.transform.position;
        K("bas 1"); K("bekle 150"); K("birak 1");
        Assert.True(Q.hiz < -3);
        Assert.True(Ileri(p0) < -2);
        // The truck is braked to a stop before the direction is switched back to forward (light
        // off, icon 8).
        K("bas 2"); K("bekle 100"); K("birak 2");
        K("tikla 26");
        Assert.Equal(1, Q.vitesYonu);
        Assert.False(geriIsik.activeSelf);
        Assert.Same(Menu.ico[8], Doku(but));
    }

    [Fact]
    public void ManuelVites()
    {
        Surus();
        // Button 62 switches to the manual gearbox, saved as Kyt72 "1"; a second gear button
        // appears, and the label shows the gear.
        Ayarla("62");
        Assert.Equal(1, Q.vtsManuel);
        Assert.Equal("1", Kayit("Kyt72"));
        Transform but = Dugme("vitesBut"), but2 = Dugme("vitesBut2");
        Text yazi = but.GetComponentInChildren<Text>();
        Assert.True(but2.gameObject.activeSelf);
        Assert.Equal("1", yazi.text);
        Calistir();
        for (int i = 0; i < 5; i++) K("tikla 27");
        Assert.Equal("6", yazi.text);
        K("bas 1");   // sixth gear from a stop lugs: yellow and red hints, no drive
        var renkler = new HashSet<Color>();
        for (int i = 0; i < 40; i++) { K("bekle 1"); renkler.Add(Renk(but)); }
        Assert.Contains(Color.yellow, renkler);
        Assert.Contains(Color.red, renkler);
        Assert.True(Q.hiz < 1);
        K("birak 1");
        // From sixth near a standstill, tap 26 drops straight to first; a second tap gives reverse
        // "R", and 27 from R gives "1" again.
        K("tikla 26");   // near a stop from above second: straight to first
        Assert.Equal(1, Q.vts);
        K("tikla 26");
        Assert.Equal(-1, Q.vitesYonu);
        Assert.Equal("R", yazi.text);
        K("tikla 27");
        Assert.Equal("1", yazi.text);
        K("bas 1"); K("bekle 300");
        // After 300 of gas in first, the shift-up button turns green as a hint; shifting to second
        // turns it white again.
        Assert.Equal(Color.green, Renk(but2));   // shift up
        K("tikla 27");
        Assert.Equal(2, Q.vts);
        Assert.Equal("2", yazi.text);
        Assert.Equal(Color.white, Renk(but2));
    }

    [Fact]
    public void SabitHizTutarGazVeFrenBirakir()
    {
        Surus();
        Calistir();
        Transform but = GameObject.Find("HizSabitleBut").transform;
        K("bas 1"); K("bekle 100");
        // 3000 is the value sbtHiz returns to whenever gas or brake is pressed, so the tests read
        // it as cruise off; below 32 the tap leaves it there.
        K("tikla 25");   // under 32 km/h
        Assert.Equal(3000, Alan<int>(Arac, "sbtHiz"));
        K("bekle 800");
        Assert.True(Q.hiz > 32);
        // Above 32 the tap stores a target under 300 and turns the button green; with the gas
        // released the speed stays within 2 of that target.
        K("tikla 25");
        int sabit = Alan<int>(Arac, "sbtHiz");
        Assert.True(sabit < 300);
        Assert.Equal(Color.green, Renk(but));
        K("birak 1"); K("bekle 300");
        Assert.InRange(Q.hiz, sabit - 2f, sabit + 2f);
        K("bas 1");
        Assert.Equal(3000, Alan<int>(Arac, "sbtHiz"));
        Assert.Equal(Color.white, Renk(but));
        // Cruise is set again while the gas is held, so releasing the gas must leave it on (green)
        // before the brake tap clears it.
        K("tikla 25"); K("birak 1");
        Assert.Equal(Color.green, Renk(but));
        K("bas 2"); K("birak 2");
        Assert.Equal(3000, Alan<int>(Arac, "sbtHiz"));
        Assert.Equal(Color.white, Renk(but));
    }

    [Fact]
    public void RetarderKademesiVeYavaslatma()
    {
        Surus();
        Calistir();
        // The speed lost over 50 while coasting with no retarder is the baseline that the retarder
        // must more than double.
        K("bas 1"); K("bekle 900"); K("birak 1"); K("bekle 10");
        float h = Q.hiz; K("bekle 50"); float serbest = h - Q.hiz;
        Vector3 p = Dugme("retarBut").position;
        // A drag 100 px down at 30 px a level gives level 3 (100 / 30, rounded down); 400 px down
        // stops at the top level of 5, and 400 px up returns to 0, after which the sound stops.
        K($"surukle {p.x} {p.y} {p.x} {p.y - 100}");   // 30 px a level
        Assert.Equal(3, Q.rtd);
        Assert.Equal("3", Alan<Text>(Menu, "rtdText").text);
        Assert.Equal(333f, Dugme("retGorseli").localEulerAngles.z, 1);
        Assert.True(Ses("retarSesi").isPlaying);
        h = Q.hiz; K("bekle 50");
        Assert.True(h - Q.hiz > 2 * serbest);
        K($"surukle {p.x} {p.y} {p.x} {p.y - 400}");
        Assert.Equal(5, Q.rtd);
        K($"surukle {p.x} {p.y} {p.x} {p.y + 400}");
        Assert.Equal(0, Q.rtd);
        Assert.Equal("0", Alan<Text>(Menu, "rtdText").text);
        K("bekle 50");
        Assert.False(Ses("retarSesi").isPlaying);
    }

    [Fact]
    public void KornaBasiliykenCalar()
    {
        Surus();
        // Horn 5 held: korSesA plays first and the looped korSesB after 10; on release both stop
        // and korSesC plays.
        K("bas 5");
        Assert.True(Ses("korSesA").isPlaying);
        K("bekle 10");
        Assert.True(Ses("korSesB").isPlaying);   // the looped middle
        K("birak 5");
        Assert.False(Ses("korSesA").isPlaying || Ses("korSesB").isPlaying);
        Assert.True(Ses("korSesC").isPlaying);
    }

    [Fact]
    public void EgzozDumaniMotorYukunuIzler()
    {
        // Kyt50 1 selects truck 1, with Egzoz0 under the truck and emitting, and Egzoz1 not
        // emitting; under gas the emission rate rises by more than 10 and falls again after
        // release.
        Surus(("Kyt50", 1));
        ParticleSystem tek = GameObject.Find("Egzoz0").GetComponent<ParticleSystem>(), ikinci = GameObject.Find("Egzoz1").GetComponent<ParticleSystem>();
        Assert.Same(Cekici.transform, tek.transform.parent);
        Assert.True(tek.emission.enabled);
        Assert.False(ikinci.emission.enabled);   // trucks 1 and 2 have one pipe
        Calistir();
        float bos = tek.emissionRate;
        K("bas 1"); K("bekle 50");
        float yuklu = tek.emissionRate;
        Assert.True(yuklu > bos + 10);
        K("birak 1"); K("bekle 100");
        Assert.True(tek.emissionRate < yuklu);
    }

    [Fact]
    public void UcuncuCekicideIkiEgzoz()
    {
        // Truck 3 puts both pipes under the truck, both emitting, with the second one at local x
        // -1.3.
        Surus(("Kyt50", 3));
        K("bekle 1");
        foreach (string ad in new[] { "Egzoz0", "Egzoz1" })
        {
            Transform e = GameObject.Find(ad).transform;
            Assert.Same(Cekici.transform, e.parent);
            Assert.True(e.GetComponent<ParticleSystem>().emission.enabled);
        }
        Assert.Equal(-1.3f, GameObject.Find("Egzoz1").transform.localPosition.x, 3);
    }

    [Fact]
    public void DokunmatikDireksiyon()
    {
        Surus();
        Calistir();
        K("bas 1"); K("bekle 300");
        Rect alan = Alan<Rect>(Menu, "dirAlan");
        // The rect's centre y is flipped against the screen height to give drag coordinates; the
        // fifth drag argument 10 is passed along with the quarter turn.
        float x = alan.center.x, y = Screen.height - alan.center.y, yon = Yon;
        K($"surukle {x} {y + 120} {x + 120} {y} 10");   // a quarter turn clockwise, then let go
        float aci = Alan<float>(Menu, "dirAci");
        Assert.InRange(aci, 60f, 90f);
        // qq.cr2 is dirAci divided by 500; for example, 75 degrees gives 0.15.
        Assert.Equal(aci / 500f, Q.cr2, 4);
        Assert.True(Teker(1) > Teker(0) && Teker(0) > 3);   // right turn: the right wheel is inner
        Assert.True(Cekici.transform.GetChild(0).Find("Direksiyon").localEulerAngles.z > 180);
        Assert.True(Mathf.DeltaAngle(yon, Yon) > 0.5f);
        // The wheel is drawn once in the frame, as res[11] at the dirAci angle.
        GuiDraws.Draw ciz = Assert.Single(GuiDraws.ThisFrame);
        Assert.Same(Menu.res[11], ciz.image);
        Assert.Equal(aci, ciz.angle, 1);
        K("bekle 60");
        Assert.True(Math.Abs(Q.cr2) < 0.01f && Math.Abs(Teker(0)) < 0.1f);
    }

    [Fact]
    public void OkVeGyroDireksiyon()
    {
        Surus();
        // Button 61 sets steering type 1, saved as Kyt71 "1": arrow buttons, with dirSaga at local
        // y -300; at full lock the inner wheel reaches 40 and the outer 28.8.
        Ayarla("61");
        Assert.Equal("1", Kayit("Kyt71"));
        Assert.Equal(-300f, GameObject.Find("dirSaga").transform.localPosition.y);
        Calistir();
        K("bas 4"); K("bekle 30");
        Assert.Equal(1f, Q.cr2);
        Assert.Equal(40f, Teker(1), 2);
        Assert.Equal(28.8f, Teker(0), 1);
        K("birak 4"); K("bekle 20");
        Assert.Equal(0f, Q.cr2);
        K("bas 3"); K("bekle 30");
        Assert.Equal(-40f, Teker(0), 2);
        K("birak 3");
        // Pressing 61 again moves on to gyro steering, which turns the gyro on.
        Ayarla("61");
        Assert.True(Input.gyro.enabled);
        K("egim 0.5"); K("bekle 30");
        Assert.Equal(0.9f, Q.cr2, 2);   // 0.5 x 1.2 x full sensitivity 1.5
        K("egim 0"); K("bekle 30");
        Assert.True(Math.Abs(Q.cr2) < 0.01f);
    }

    [Fact]
    public void MasaustundeKlavyeVeGelistiriciTuslari()
    {
        // Kyt0 1 makes telefon false, and the keyboard drives: up accelerates and up,right steers.
        Surus(("Kyt0", 1));
        Assert.False(Q.telefon);
        Calistir();
        K("tus up 300");
        Assert.True(Q.hiz > 5);
        float yon = Yon;
        K("tus up,right 40");
        Assert.Equal(0f, Q.cr2);   // released: centred at once
        Assert.True(Teker(1) > 5);   // the wheels follow back
        Assert.True(Mathf.DeltaAngle(yon, Yon) > 1);
        // Six r presses stop at the top level of 5, and a single f clears it.
        for (int i = 0; i < 6; i++) K("tus r");
        Assert.Equal(5, Q.rtd);
        K("tus f");
        Assert.Equal(0, Q.rtd);
        K("tus k 5");
        Assert.True(Alan<bool>(Arac, "korna"));
        K("tus 2"); K("tus d");   // the sound-cut tool: one step of 0.001 s
        Assert.Equal(0.001f, Arac.startZam, 5);
        // Escape opens the map screen 11, and tap 29 returns to driving; f9 makes the truck
        // kinematic so the up key moves KTObjesi instead, and l opens the gallery.
        K("tus escape");
        Assert.Equal(11, Q.ekrNo);
        K("tikla 29");
        K("tus f9");
        Transform kto = GameObject.Find("KTObjesi").transform;
        Vector3 k0 = kto.position;
        Assert.True(Cekici.GetComponent<Rigidbody>().isKinematic);
        K("tus up 10");
        Assert.True(Vector3.Distance(k0, kto.position) > 10);
        K("tus l");
        Assert.Contains("Galeri", K("ekran"));
    }
}
