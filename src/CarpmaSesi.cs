/*
 * Plays 3D crash and horn sounds from a collision strength that other code writes into
 * qq.carpmaOldu, placing this object at qq.carpPos so the sound comes from the impact point. Each
 * FixedUpdate reads the value and then clears it. The value picks a sound band: above 300 a side
 * crash plus a repeating horn, 200–300 and 1–100 barrier hits, and 100–200 a full crash with two
 * horn taps. Every crash cuts a random segment out of one long clip into a fresh clip. While that
 * segment is still playing, or while a horn sequence runs, new collisions are dropped.
 */
using UnityEngine;

public class CarpmaSesi : MonoBehaviour
{
    /// <summary>
    /// Long source clip; the sound tables below hold start offsets and lengths within it, in
    /// seconds.
    /// </summary>
    AudioClip carpmaSesleri;
    AudioSource carpmaSesi;
    AudioSource crpKornasi;
    /// <summary>
    /// Horn repeat counter; nonzero while a horn sequence runs, which blocks new collision sounds.
    /// </summary>
    int kts;
    /// <summary>
    /// Seconds left before a new collision may sound. Start sets 5 to mute collisions right after
    /// loading, and each new segment resets it to its own length.
    /// </summary>
    float sure;
    qq qq;

    // Start is called before the first frame update
    void Start()
    {
        qq = GameObject.Find("AracOrganize").GetComponent<qq>();
        kornaYukle();
        sure = 5f;
    }

    private void FixedUpdate()
    {
        CekiciDorseCarpmalari();
    }

    void kornaYukle()
    {
        crpKornasi = gameObject.AddComponent<AudioSource>();
        // Fully 3D (spatialBlend 1), non-looping, heard from 3 to 50 units.
        SesOnYukle(crpKornasi, false, 1f);
        crpKornasi.clip = Resources.Load("Sesler/korna11") as AudioClip;

        carpmaSesleri = Resources.Load("Sesler/carpmaSesler") as AudioClip;
        carpmaSesi = gameObject.AddComponent<AudioSource>();
        SesOnYukle(carpmaSesi, false, 1f);

    }

    void SesOnYukle(AudioSource ses, bool lp, float sb)
    {
        ses.loop = lp;
        ses.spatialBlend = sb;
        ses.playOnAwake = false;
        ses.rolloffMode = AudioRolloffMode.Logarithmic;
        ses.spread = 180f;
        ses.minDistance = 3f;
        ses.maxDistance = 50f;
        ses.pitch = 1f;
        ses.volume = 1f;
    }

    void CekiciDorseCarpmalari()
    {
        sure -= Time.fixedDeltaTime;
        // Clearing the value instead of returning means any collision reported during the wait is
        // dropped, not queued for later.
        if (sure > 0)
        {
            qq.carpmaOldu = 0f;
        }

        if (kts > 0)
        {
            qq.carpmaOldu = 0f;
        }

        if (qq.carpmaOldu < 1f) return;

        // Randomizing the horn pitch per collision keeps repeated horns from sounding identical.
        crpKornasi.pitch = Random.Range(0.9f, 1.1f);

        // Example: carpmaOldu 350 starts the horn sequence 0.3 s later and plays a side crash with
        // rv = 0.7 × 50 = 35.
        if (qq.carpmaOldu > 300f)
        {
            kts = 1;
            // kts is set before the delayed call, so collisions are already blocked during the 0.3
            // s delay.
            Invoke("carpilanKornasiCal", 0.3f);
            yandanCarpmaSesleri(0, 0.7f * (qq.carpmaOldu - 300f));
        }
        else if (qq.carpmaOldu > 200f)
        {
            bariyerSesleri(0, 0.7f * qq.carpmaOldu - 200f);
        }
        else if (qq.carpmaOldu > 100f)
        {
            tamCarpismaSesleri(0, qq.carpmaOldu - 100f);
            Invoke("carpilanKornasi", 0.2f);
            Invoke("carpilanKornasi", 0.36f);
        }
        else
        {
            bariyerSesleri(0, qq.carpmaOldu);
        }

        // Moves the emitting object to the impact point reported in qq.carpPos.
        transform.position = qq.carpPos;
        qq.carpmaOldu = 0f;
    }

    /// <summary>
    /// Self-rescheduling horn loop. Starting from kts = 1, the calls raise it to 2 through 8,
    /// giving seven horn plays 0.16 s apart. kts then drops back to 0, which allows collisions
    /// again.
    /// </summary>
    void carpilanKornasiCal()
    {
        kts++;
        carpilanKornasi();
        if (kts < 8)
        {
            Invoke("carpilanKornasiCal", 0.16f);
        }
        else
        {
            kts = 0;
        }
    }

    void carpilanKornasi()
    {
        // Stop before Play restarts the horn from its beginning even if it is still sounding.
        crpKornasi.Stop();
        crpKornasi.Play();
    }

    void bariyerSesleri(int sn, float rv)
    {
        // Passing 0 picks a random entry. The integer Random.Range excludes its upper bound, so
        // this gives 1..17. The same holds for 1..5 and 1..8 in the other two tables.
        if (sn < 1) sn = Random.Range(1, 18);
        if (sn == 1) capmaSesiOlustur(0f, 1f);
        if (sn == 2) capmaSesiOlustur(5.94f, 1.17f);
        if (sn == 3) capmaSesiOlustur(7.11f, 1.3f);
        if (sn == 4) capmaSesiOlustur(10.33f, 1.14f);
        if (sn == 5) capmaSesiOlustur(23.3f, 1.49f);
        if (sn == 6) capmaSesiOlustur(24.79f, 1.2f);
        if (sn == 7) capmaSesiOlustur(25.99f, 1.11f);
        if (sn == 8) capmaSesiOlustur(32.63f, 2.39f);
        if (sn == 9) capmaSesiOlustur(35.02f, 1.6f);
        if (sn == 10) capmaSesiOlustur(36.62f, 2.01f);
        if (sn == 11) capmaSesiOlustur(38.63f, 2.11f);
        if (sn == 12) capmaSesiOlustur(40.74f, 1.62f);
        if (sn == 13) capmaSesiOlustur(42.36f, 1.43f);
        if (sn == 14) capmaSesiOlustur(43.79f, 1.24f);
        if (sn == 15) capmaSesiOlustur(45.03f, 1.45f);
        if (sn == 16) capmaSesiOlustur(46.48f, 1.06f);
        if (sn == 17) capmaSesiOlustur(47.54f, 1.48f);

        capmaSeslendir(rv);
    }

    void tamCarpismaSesleri(int sn, float rv)
    {
        if (sn < 1) sn = Random.Range(1, 6);
        if (sn == 1) capmaSesiOlustur(1.1f, 2.82f);
        if (sn == 2) capmaSesiOlustur(11.47f, 2.84f);
        if (sn == 3) capmaSesiOlustur(14.31f, 2.21f);
        if (sn == 4) capmaSesiOlustur(19.84f, 3.08f);
        if (sn == 5) capmaSesiOlustur(27.1f, 3.46f);

        capmaSeslendir(rv);
    }

    void yandanCarpmaSesleri(int sn, float rv)
    {
        if (sn < 1) sn = Random.Range(1, 9);
        if (sn == 1) capmaSesiOlustur(0f, 1f);
        if (sn == 2) capmaSesiOlustur(3.92f, 2.02f);
        if (sn == 3) capmaSesiOlustur(5.94f, 1.17f);
        if (sn == 4) capmaSesiOlustur(10.33f, 1.14f);
        if (sn == 5) capmaSesiOlustur(12.92f, 1.39f);
        if (sn == 6) capmaSesiOlustur(16.5f, 3.34f);
        if (sn == 7) capmaSesiOlustur(23.3f, 1.49f);
        if (sn == 8) capmaSesiOlustur(30.56f, 2.07f);

        capmaSeslendir(rv);
    }

    void capmaSeslendir(float rv)
    {
        carpmaSesi.volume = 1.3f * Mathf.Clamp01(rv * 0.2f);
        carpmaSesi.volume = 1.3f;
        carpmaSesi.pitch = Random.Range(0.9f, 1.3f);
        carpmaSesi.Play();
    }

    /// <summary>
    /// Copies tim seconds starting at st seconds from the long clip into a new mono clip at 44100
    /// Hz. For example, st 0 and tim 1 copy samples 0..44099. The previous generated clip is
    /// destroyed before it is replaced, so generated clips do not pile up. Setting sure to tim
    /// keeps the next collision silent until this segment has had time to play.
    /// </summary>
    void capmaSesiOlustur(float st, float tim)
    {
        sure = tim;
        int hz = 44100;
        int ornekSayisi = (int)(hz * tim);
        float[] ornekler = new float[ornekSayisi];
        carpmaSesleri.GetData(ornekler, (int)(hz * st));

        Destroy(carpmaSesi.clip);
        carpmaSesi.clip = AudioClip.Create("crpSes", ornekSayisi, 1, hz, false);
        carpmaSesi.clip.SetData(ornekler, 0);
    }
}
