/*
 * Turns a trailer root into a physics body with six visual wheels, of which only the first two get
 * WheelColliders. Start runs in a fixed order: Rigidbody setup, geometry from the child
 * DorseNitelikleri, creation of pivots, colliders and meshes, axle placement, then friction and
 * suspension, because each step reads what the one before it made. The body stays kinematic and
 * FixedUpdate does nothing while dorseDr is 0. Once dorseDr is positive, wheel meshes follow
 * downward raycasts rather than the colliders, and collisions, the brake lamp and idle braking
 * read and write the shared qq component on "AracOrganize".
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class DorseYapilandirIslet : MonoBehaviour
{
  [HideInInspector]
  public Transform arcTekeri;

  /// <summary>
  /// MesTrs are per-wheel holders moved up and down for suspension; Mesh are the wheel model
  /// instances, rotated for rolling.
  /// </summary>
  Transform[] MesTrs, Mesh;        
  Transform[] WelPiv;             //Teker Noktaları
  WheelCollider[] WelCol;         //Teker Tekerler
  int TekerSayisi;
  float[] tekHz;                  //Teker Hızları

  [Header("Teker ve Suspansiyon")]
  float YayBoyu = 0.2f;
  float radius = 0.5f;

  [Header("Sürtünmeler")]
  public SurtunmeCurve DuzyonKavrama, YanalKavrama;

  float genislik;
  GameObject stopObj;

  bool fren;

  Rigidbody rbd;
  Vector3 tUp;
  float rbHizi, mutHz, aciZ, devrildi;
  /// <summary>
  /// Only pivots 0 and 1 get WheelColliders, and AksSet(0, ...) places these as the left and right
  /// wheels of the middle axle.
  /// </summary>
  int wcolSayisi = 2;

  [HideInInspector]
  public int dorseDr, hareket;
  float carpmaHizi;
  string aAdi;
  qq qq;
  DorseNitelikleri dNit;

  void Start()
  {
    qq = GameObject.Find("AracOrganize").GetComponent<qq>();

    dNit = GetComponentInChildren<DorseNitelikleri>();
    stopObj = dNit.lightStop;

    AracRigitBody();
    AracNitelikleriSet();
    TekerYuklemeleriniYap();
    TekerleriKonumla();
    SurtunmeOnyuklemesi();
    suspansiyonSet();
    TekerSürtünmeleriSet();
  }

  void AracRigitBody()
  {
    rbd = GetComponent<Rigidbody>();
    rbd.drag = 0.1f;
    rbd.mass = 7000;
    rbd.angularDrag = 0.3f;
    // The body starts kinematic; FixedUpdate makes it dynamic when the dorseDr countdown reaches
    // 4.
    rbd.isKinematic = true;
    rbd.centerOfMass = transform.up * -0.5f;
    rbd.interpolation = RigidbodyInterpolation.Interpolate;
  }

  void AracNitelikleriSet()
  {
    TekerSayisi = 6;

    genislik = dNit.genislik;
    radius = dNit.tekerRadius;
    YayBoyu = dNit.yayBoyu;
  }

  void TekerYuklemeleriniYap()
  {
    tekHz = new float[TekerSayisi];
    Mesh = new Transform[TekerSayisi];
    MesTrs = new Transform[TekerSayisi];
    WelPiv = new Transform[TekerSayisi];
    WelCol = new WheelCollider[wcolSayisi];

    for (int i = 0; i < TekerSayisi; i++)
    {
      WelPiv[i] = new GameObject("Wheel" + i).transform;
      WelPiv[i].SetParent(transform);
      WelPiv[i].localEulerAngles = Vector3.zero; 

      if (i < wcolSayisi)
      {
        WelCol[i] = WelPiv[i].gameObject.AddComponent<WheelCollider>();
        WelCol[i].brakeTorque = 0;
        WelCol[i].motorTorque = 0.1f;
        WelCol[i].wheelDampingRate = 1f;
      }

      MesTrs[i] = new GameObject("MesTrs" + i).transform;
      MesTrs[i].SetParent(transform);
      MesTrs[i].localEulerAngles = Vector3.zero;

      Mesh[i] = Instantiate(arcTekeri, Vector3.zero, Quaternion.identity);
      // Odd indices are right-hand wheels (AksSet gives t + 1 the +genislik side), so their
      // children are turned 180° about up to face the other way.
      if (i % 2 > 0)
      {
        for (int k = 0; k < Mesh[i].childCount; k++)
        {
          Mesh[i].GetChild(k).transform.RotateAround(Mesh[i].position, Mesh[i].up, 180);
        }
      }
      Mesh[i].SetParent(MesTrs[i]);
      Mesh[i].localPosition = Vector3.zero;
      Mesh[i].localEulerAngles = Vector3.zero;
      // The mesh is scaled to the wheel diameter, e.g. radius 0.55 gives scale 1.1.
      Mesh[i].localScale = Vector3.one * radius * 2;
    }
  }

  void TekerleriKonumla()
  {
    AksSet(0, dNit.aks);
    AksSet(2, dNit.aks + dNit.tekerAralik);
    AksSet(4, dNit.aks - dNit.tekerAralik);
  }

  void AksSet(int t,float aksZ)
  {
    // The left wheel goes at -genislik and the right at +genislik; the visual holder starts
    // YayBoyu below its pivot.
    Vector3 yn = new Vector3(-genislik, 0, aksZ);

    WelPiv[t].localPosition = yn;
    MesTrs[t].localPosition = yn - Vector3.up * YayBoyu;
    yn = new Vector3(genislik, 0, aksZ);
    WelPiv[t + 1].localPosition = yn;
    MesTrs[t + 1].localPosition = yn - Vector3.up * YayBoyu;
  }

  void SurtunmeOnyuklemesi()
  {
    DuzyonKavrama = new SurtunmeCurve();
    YanalKavrama = new SurtunmeCurve();

    DuzyonKavrama.Tutunma = 0.4F;
    DuzyonKavrama.TutunmaVal = 1.0f;
    DuzyonKavrama.Kayma = 0.8F;
    DuzyonKavrama.KaymaVal = 0.5f;
    DuzyonKavrama.Israr = 1f;

    YanalKavrama.Tutunma = 0.1f;
    YanalKavrama.TutunmaVal = 1f;
    YanalKavrama.Kayma = 0.5f;
    YanalKavrama.KaymaVal = 0.75f;
    YanalKavrama.Israr = 2.9f;
  }

  void suspansiyonSet()
  {
    float yayKuvveti = 120000;
    JointSpring jps;
    jps = new JointSpring();
    jps.spring = yayKuvveti;
    jps.damper = yayKuvveti;
    // Spring and damper are both 120000, and the rest target is half the suspension travel.
    jps.targetPosition = YayBoyu * 0.5f;

    for (int i = 0; i < wcolSayisi; i++)
    {
      WelCol[i].suspensionSpring = jps;
    }
  }

  void TekerSürtünmeleriSet()
  {
    // These floors apply to the colliders only; the meshes were already scaled and placed with the
    // unclamped values.
    if (radius < 0.1) radius = 0.1f;
    if (YayBoyu < 0.02) YayBoyu = 0.02f;

    for (int i = 0; i < wcolSayisi; i++)
    {
      WelCol[i].mass = 1;
      WelCol[i].radius = radius;
      WelCol[i].suspensionDistance = YayBoyu;
      WelCol[i].forwardFriction = GetCurve(DuzyonKavrama);
      WelCol[i].sidewaysFriction = GetCurve(YanalKavrama);
    }
  }

  WheelFrictionCurve GetCurve(SurtunmeCurve sc)
  {
    // Tutunma/TutunmaVal map to the extremum point, Kayma/KaymaVal to the asymptote, and Israr to
    // stiffness.
    return new WheelFrictionCurve() { extremumSlip = sc.Tutunma, extremumValue = sc.TutunmaVal, asymptoteSlip = sc.Kayma, asymptoteValue = sc.KaymaVal, stiffness = sc.Israr };
  }

  void OnCollisionEnter(Collision col)
  {
    if (dorseDr > 0)
    {
      carpmaHizi = col.relativeVelocity.magnitude;
      if (col.transform.tag == "Cars")
      {
        // Damage is 4 per unit of relative speed, e.g. 5 m/s adds 20. carpmaOldu is set only on
        // the first contact with a differently named vehicle, because aAdi remembers the last one.
        qq.hasar += (int)(4 * carpmaHizi);
        if (col.transform.name != aAdi)
        {
            qq.carpmaOldu = carpmaHizi + 300;
            aAdi = col.transform.name;
        }
      }
      else
      {
        // Non-vehicle hits above 2, except objects whose names start with "Yol", report speed +
        // 200 instead of + 300.
        if (carpmaHizi > 2 && !col.transform.name.StartsWith("Yol", System.StringComparison.Ordinal))
        {
            qq.carpmaOldu = carpmaHizi + 200;
        }
      }
      qq.carpPos = col.contacts[0].point;
    }
  }

  void FixedUpdate()
  {
    if (dorseDr > 0)
    {
      tUp = transform.up;
      rbHizi = Vector3.Dot(rbd.velocity, transform.forward);
      // mutHz is speed in km/h (m/s × 3.6), eased 10% per step, e.g. a steady 10 m/s approaches
      // 36.
      mutHz = Mathf.LerpUnclamped(mutHz, Mathf.Abs(rbHizi) * 3.6f, 0.1f);

      TekerDikeyiDondur();

      // dorseDr drops by one each step down to 1; starting from 10 it reaches 4, and physics is
      // released, on the sixth step.
      if (dorseDr > 1)
      {
        dorseDr--;
        if (dorseDr == 4)
        {
          rbd.isKinematic = false;
        }
      }

      frenLambasiYonet();
      
      // Gas input or speed above 1 km/h releases the brakes. Below 0.2 km/h the idle counter runs
      // only if hareket is positive, so it stops after braking until movement sets it back to 1.
      if(qq.gaz != 0 || mutHz > 1)
      {
        hareketSerbest();
      }
      else if(mutHz < 0.2 && hareket > 0)
      {
        hareketYok();
      }
    }
  }

  void hareketSerbest()
  {
    hareket = 1;
    for (int i = 0; i < wcolSayisi; i++)
    {
      WelCol[i].brakeTorque = 0;
      // The sign of this small motor torque follows qq.vitesYonu.
      WelCol[i].motorTorque = qq.vitesYonu * 0.1f;
    }
  }

  void hareketYok()
  {
    hareket++;
    if (hareket > 60)
    {
      hareket = 0;
      for (int i = 0; i < wcolSayisi; i++)
      {
        WelCol[i].brakeTorque = 1;
        WelCol[i].motorTorque = 0;
      }
    }
  }

  void frenLambasiYonet()
  {
    // The lamp changes only when the state flips; a negative qq.gaz counts as braking.
    if (!fren) //pedalda değilken
    {
      if (qq.gaz < 0) //fren pedalına basıldı mı
      {
        fren = true;
        stopObj.SetActive(fren);
      }
    }
    else if( qq.gaz >= 0) //pedalda basarken
    {
      fren = false;
      stopObj.SetActive(fren);
    }
  }

  void TekerDikeyiDondur()
  {
    if (dorseDr < 1 && mutHz < 0.2f) return;

    float dikeyKonum = 0;

    RaycastHit hit = new RaycastHit();
    for (int i = 0; i < TekerSayisi; i++)
    {
      // The ray reaches 2·YayBoyu + radius below the pivot. With YayBoyu 0.2 and radius 0.55 it is
      // 0.95 long; a hit at 0.8 puts the wheel at -0.25, and a miss hangs it at -0.4 while its
      // spin decays.
      if (Physics.Raycast(WelPiv[i].position, -tUp, out hit, 2.0f * YayBoyu + radius))
      {//Süspansiyon Etkin
        dikeyKonum = -hit.distance + radius;
        tekHz[i] = Mathf.Lerp(tekHz[i], rbHizi, 0.3f);
      }
      else
      {//Süspansiyon Devre Dışı
        dikeyKonum = -2.0f * YayBoyu;
        tekHz[i] = Mathf.Lerp(tekHz[i], 0, 0.1f);
      }
      MesTrs[i].localPosition = WelPiv[i].localPosition + Vector3.up * dikeyKonum;

      // The roll angle per step is tekHz × 1.15 / radius degrees, so smaller wheels spin faster at
      // the same speed.
      Mesh[i].Rotate(tekHz[i] * (1.15f / radius), 0, 0);
    }
  }
}
