using UnityEngine;

public class EgzDumani : MonoBehaviour {

    private qq qq;
    public int dNo;
    private int ar;

    private bool tek;

    ParticleSystem parSis;
    ParticleSystem.MainModule mm;

	// Use this for initialization
	void Start () {
        qq = GameObject.Find("AracOrganize").GetComponent<qq>();
        parSis = GetComponent<ParticleSystem>();
        mm = parSis.main;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void FixedUpdate() {
        // Runs once whenever the active truck changes and has been built (a bought truck is built
        // a little after qq.arac changes); the smoke also resets qq.dmn to zero.
        if (ar != qq.arac && GameObject.Find("Cekici" + qq.arac)) { aktifAracaSet(); }
        if (tek) { return; }
        if (qq.dmn > 1f) { dumanVer(); }
        if (qq.dmn < 1f) { parSis.emissionRate = 0f; }
    }

    void aktifAracaSet() {
        tek = false;
        qq.dmn = 0f;
        ar = qq.arac;
        dumanAc(false);
        // Trucks outside 1 to 3 keep their emission turned off.
        if (ar < 1) { return; }
        if (ar > 3) { return; }
        // Trucks 1 and 2 use only emitters with dNo of zero or more; truck 3 uses all of them.
        if (ar < 3 && dNo < 0) { tek = true; return; }
        transform.parent = GameObject.Find("Cekici" + ar).transform;
        // dNo sets a sideways offset of 1.3 per unit and a turn of 6 degrees per unit, e.g. dNo -1
        // gives x -1.3 and 186 degrees.
        transform.localEulerAngles = new Vector3(0f, 180 - (dNo * 6), 0f);
        Vector3 pos = Vector3.zero;
        if (ar == 1) { pos = new Vector3(1.3f*dNo, 3.3f, 2.6f); }
        if (ar == 2) { pos = new Vector3(1.3f*dNo, 3.3f, 2.6f); }
        if (ar == 3) { pos = new Vector3(1.3f*dNo, 3.3f, 1.24f); }
        transform.localPosition = pos;
        dumanAc(true);
    }

    void dumanVer() {
        // Load above 1 gives the smoke strength from 0 to 1, e.g. dmn 1.5 gives 0.5, speed 8 and
        // rate 25 plus the truck number.
        float klm = Mathf.Clamp01(qq.dmn - 1f);
        mm.startLifetime = Mathf.Clamp(-0.3f, 0.2f, 1f);
        mm.startSpeed = 6f + 4 * klm;
        parSis.emissionRate = 50f * klm + ar;
    }

    void dumanAc(bool enb) {
        var emi = parSis.emission;
        emi.enabled = enb;
    }

}
