/*
 * Holds shared state on the AracOrganize object. Other components find it by name and read or
 * write its public fields directly. Start sizes prsGor and places dorBagPos at (1000, 1000, 0).
 * FixedUpdate counts physics steps in syc.
 */
using UnityEngine;

public class qq : MonoBehaviour {
    [HideInInspector]
    public int gorNo;
    [HideInInspector]
    public int syc;
    [HideInInspector]
    public int arac;
    [HideInInspector]
    public int ekrNo;
    [HideInInspector]
    public int camModu;
    [HideInInspector]
    public int drsId;
    [HideInInspector]
    public int petrol;
    [HideInInspector]
    public int start;
    [HideInInspector]
    public int vtsManuel;
    [HideInInspector]
    public int rtd;
    /// <summary>
    /// PressEkle writes a negated press y here, and DragEkle writes the positive drag y.
    /// </summary>
    [HideInInspector]
    public int pointY;
    [HideInInspector]
    public Vector3 dorBagPos;
    [HideInInspector]
    public Vector3 carpPos;
    /// <summary>
    /// EgzDumani reads this; above 1 it emits smoke that scales with the excess.
    /// </summary>
    [HideInInspector]
    public float dmn;
    [HideInInspector]
    public float hiz;
    [HideInInspector]
    public float yakit;
    [HideInInspector]
    public float dorBoyu;
    [HideInInspector]
    public float sesSev;
    [HideInInspector]
    public float carpmaOldu;
    public bool telefon;
    public bool camTac;
    [HideInInspector]
    public string otoMsj;
    [HideInInspector]
    public string secBut2;
    public bool elFreni;
    [HideInInspector]
    public float cr1;
    [HideInInspector]
    public float cr2;
    [HideInInspector]
    public float cr3;
    [HideInInspector]
    public float cr4;
    [HideInInspector]
    public float cr5;
    [HideInInspector]
    public int cr8;

    [HideInInspector]
    public int gaz;
    [HideInInspector]
    public int vts;

    [HideInInspector]
    public int carpmaSay;
    /// <summary>
    /// Start replaces this array, whatever the Inspector holds.
    /// </summary>
    public int[] prsGor;

    [HideInInspector]
    public int vitesYonu;
    [HideInInspector]
    public int yukKg;
    [HideInInspector]
    public int hasar;

    // Use this for initialization
    void Start () {
        prsGor = new int[8];
        // The Vector2 converts implicitly to a Vector3 with z set to zero.
        dorBagPos = new Vector2(1000f, 1000f);
    }

    void FixedUpdate() {
        // Goes up by one per physics step, about 50 a second at the default 0.02 s step.
        syc++;
    }

}
