/*
 * Moves its own transform around a target transform, "KTObjesi", which it creates in Awake so that
 * vehicle builders can mount the target on a truck. The qq component on "AracOrganize" steers it.
 * camModu picks the LateUpdate behaviour: 1 rides in the cab, 5 eases toward the target's pose,
 * and every other value orbits it. gorNo codes 104 and 107 ask FixedUpdate for a mode change and
 * are overwritten once handled. When camTac is set, drags and pinches (touch on phones, mouse and
 * qq.cr8 button codes otherwise) change the orbit. The orbit is kept as height and distance, with
 * camR their hypotenuse and dikeyAci the angle from vertical; camPosTut and camPosAl save and
 * restore these across mode changes.
 */
using UnityEngine;

public class KameraKontrol : MonoBehaviour
{
  int naviTcId;
  bool naviBegin;
  int zoomTcId;
  bool zoomBegin;
  /// <summary>
  /// Finger gap from the previous pinch step, used to get the zoom factor.
  /// </summary>
  float oncekiParmakAraligi;

  Vector2 tp1, tp2, tp, naviM;
  float damping = 0.1f;
  float camR, height, distance, camAngle, ileriKayma, dikeyAci;
  /// <summary>
  /// Saved orbit values written by camPosTut and restored by camPosAl.
  /// </summary>
  float heightM, distanceM, camAngleM, dikeyAciM;

  Transform kto;
  [HideInInspector]
  public Vector3 v3;
  qq qq;

  void Awake()
  {
    // Created in Awake so it exists before any Start; AraclariYap finds it by this name.
    GameObject ktObjesi = new GameObject("KTObjesi");
    kto = ktObjesi.transform;
  }

  void Start()
  {
    height = 5;
    distance = 14;
    camAngle = 0;
    dikeyAci = 70;
    qq = GameObject.Find("AracOrganize").GetComponent<qq>();
    qq.camModu = 2;
    touchSet();
    camPosTut();
  }

  void Update()
  {
    if (qq.camTac)
    {
      if (qq.telefon)
      {
        touchKontrol();
      }
      else
      {
        gelistirici();
      }
    }
  }

  void FixedUpdate()
  {
    // camModDegis answers with 105 or 106 and camModuOzel resets gorNo to 0, so each request is
    // handled once.
    if (qq.gorNo == 104)
    {
      camModDegis();
    }

    if (qq.gorNo == 107)
    {
      camModuOzel();
    }
  }

  void camModDegis()
  {
    qq.camTac = true;
    naviBegin = false;
    // Orbit to cab saves the orbit and snaps to the target pose; any other mode goes back to orbit
    // and restores the saved values.
    if (qq.camModu == 2)
    {
      qq.camModu = 1;
      camPosTut();

      damping = 0.5f;
      qq.gorNo = 105;
      dikeyAci = 7;
      camAngle = 0;
      transform.position = kto.position;
      transform.eulerAngles = kto.eulerAngles;
    }
    else
    {
      qq.camModu = 2;
      damping = 0.1f;
      qq.gorNo = 106;
      camPosAl();
    }
  }

  void camModuOzel()
  {
    qq.gorNo = 0;
    damping = 0.05f;
    if (qq.ekrNo == 13)
    {
      camModu3();
    }
    if (qq.ekrNo == 18)
    {
      camModu3();
    }
    if (qq.ekrNo == 19)
    {
      camModu4();
    }

    // Restarts the smoothed follow point at the target.
    v3 = kto.position;
  }

  void camModu3()
  {
    if (qq.camModu == 2) camPosTut();

    distance = 7;
    qq.camModu = 3;
    damping = 0.03f;
    
    qq.camTac = false;
  }

  void camModu4()
  {
    if (qq.camModu == 2) camPosTut();
    qq.camModu = 4;

    camAngle = 150;
    dikeyAci = 75;
    
    damping = 0.2f;
    camR = 10;
    camDikeySet();
    transform.position = kto.position;
  }

  void camPosTut()
  {
    heightM = height;
    distanceM = distance;
    camAngleM = camAngle;
    dikeyAciM = dikeyAci;
  }

  void camPosAl()
  {
    height = heightM;
    distance = distanceM;
    camAngle = camAngleM;
    dikeyAci = dikeyAciM;
    camYaricap();
  }

  void LateUpdate()
  {
    if (qq.camModu == 3)
    {
      // Mode 3 sways the yaw within ±30° and the height between 1.2 and 1.8.
      camAngle = 30 * Mathf.Sin(0.2f * Time.time);
      height = 1.5f + 0.3f * Mathf.Sin(0.5f * Time.time);
    }

    if (qq.camModu == 1)
    {
      camKabinde();
    }
    else if (qq.camModu == 5)
    {
      camCustom();
    }
    else
    {
      KameraHedefTakibi();
    }
  }

  void camCustom()
  {
    damping = 0.03f;
    transform.position = Vector3.Lerp(transform.position, kto.position, damping);
    float ys = Mathf.LerpAngle(transform.eulerAngles.y, kto.eulerAngles.y, damping);
    float xs = Mathf.LerpAngle(transform.eulerAngles.x, kto.eulerAngles.x, damping);
    transform.eulerAngles = new Vector3(xs, ys, 0);
  }

  void camKabinde()
  {
    // damping climbs toward 2.6; once it passes 1, LerpAngle clamps t to 1 and the rotation
    // follows the target exactly.
    damping = Mathf.LerpUnclamped(damping, 2.6f, 0.3f);

    camAngle = Mathf.Clamp(camAngle, -90f, 110);
    ileriKayma = Mathf.LerpAngle(ileriKayma, camAngle * 0.004f, damping);
    transform.position = Vector3.Lerp(transform.position, kto.position + kto.forward * Mathf.Abs(ileriKayma), 1);
    
    float yDrc = Mathf.LerpAngle(transform.eulerAngles.y, kto.eulerAngles.y - camAngle, damping);
    float xDrc = Mathf.LerpAngle(transform.eulerAngles.x, kto.eulerAngles.x + dikeyAci , damping);
    transform.eulerAngles = new Vector3(xDrc, yDrc, 0);

    if (!naviBegin)
    {
      // When not dragging, the yaw offset decays 10% per frame and the pitch eases back to 7°.
      camAngle *= 0.9f;
      dikeyAci = Mathf.Lerp(dikeyAci, 7, 0.16f);
    }
  }

  void KameraHedefTakibi()
  {
    float rotAngle = Mathf.LerpAngle(transform.eulerAngles.y, kto.eulerAngles.y + camAngle, damping);

    if (qq.camModu == 2)
    {
      v3 = kto.position;
      // Orbit mode pins v3 to the target and lets damping creep toward 0.6; other modes ease v3 at
      // Time.deltaTime per frame.
      damping = Mathf.LerpUnclamped(damping, 0.6f, 0.02f);
    }
    else
    {
      v3 = Vector3.Lerp(v3, kto.position, Time.deltaTime);
    }

    // The camera is placed distance behind v3 along yaw rotAngle, and its height is smoothed on
    // its own toward v3.y + height.
    Vector3 neVc = v3 - Quaternion.Euler(0f, rotAngle, 0f) * Vector3.forward * distance;
    neVc.y = Mathf.Lerp(transform.position.y, v3.y + height, damping);
    transform.position = neVc;
    transform.LookAt(v3);
  }

  void setAngle(float derece)
  {
      camAngle += derece;
  }

  void zoomIn()
  {
    // zoomIn stops shrinking at distance 3 and height 1.2, while zoomOut has no limit.
    if (distance > 3) distance *= 0.94f;
    if (height > 1.2) height *= 0.94f;
    camYaricap();
  }

  void zoomOut()
  {
    distance *= 1.1f;
    height *= 1.1f;
    camYaricap();
  }

  void gelistirici()
  {
    if (qq.cr8 > 0)
    {
      if (qq.cr8 == 1) setAngle(-7);
      else if (qq.cr8 == 2) setAngle(7);
      else if (qq.cr8 == 3) zoomIn();
      else if (qq.cr8 == 4) zoomOut();
      qq.cr8 = 0;
    }
    mouseKontrol();
  }

  void mouseKontrol()
  {
    if (Input.GetMouseButtonDown(0))
    {
      tp = tcPos(Input.mousePosition);
      if (icindeyse()) naviBasla();
    }

    if (Input.GetMouseButtonUp(0))
    {
      naviBegin = false;
    }

    if (Input.GetMouseButton(0))
    {
      tp = tcPos(Input.mousePosition);
      if (naviBegin)
      {
        naviYap();
      }
      tp1 = tp;
    }
  }

  void touchKontrol()
  {
    // When qq.prsGor[7] is 1, touch input is ignored and any drag is cancelled.
    if (qq.prsGor[7] == 1)
    {
      naviBegin = false;
      return;
    }

    foreach (Touch t in Input.touches)
    {
      tp = tcPos(t.position);
      if (t.phase == TouchPhase.Began)
      {
        // The first touch inside the region rotates the camera; a second one while rotating starts
        // a pinch with zoomTcId.
        if (!naviBegin)
        {
          if (icindeyse())
          {
            naviBasla();
            naviTcId = t.fingerId;
          }
        }
        else
        {
          if (icindeyse())
          {
            zoomBegin = true;
            tp2 = tp;
            zoomTcId = t.fingerId;
            oncekiParmakAraligi = Vector2.Distance(tp1, tp2);
          }
        }
      }
      else
      {
        if (naviBegin && t.fingerId == naviTcId)
        {
          naviBegin = dokunusSuruyor(t);

          if (zoomBegin)
          {
            zoomYap();
          }
          else
          {
            naviYap();
          }
          tp1 = tp;
        }
        if (zoomBegin && t.fingerId == zoomTcId)
        {
          zoomBegin = dokunusSuruyor(t);

          tp2 = tp;
          if (naviBegin)
          {
            zoomYap();
          }
        }
      }
    }
  }

  bool dokunusSuruyor(Touch t)
  {
    if (t.phase == TouchPhase.Ended)
    {
      return false;
    }
    if (t.phase == TouchPhase.Canceled)
    {
      return false;
    }
    return true;
  }

  void camYaricap()
  {
    camR = Mathf.Pow(distance, 2);
    camR += Mathf.Pow(height, 2);
    camR = Mathf.Pow(camR, 0.5f);
  }

  bool icindeyse()
  {
    float hip = Vector2.Distance(tp, naviM);
    // tcPos flips y, so the region is a circle of radius 0.56 screen heights around naviM that
    // leaves out the top tenth of the screen.
    if (hip < Screen.height * 0.56f && tp.y > Screen.height * 0.1f)
    {
      return true;
    }

    return false;
  }

  void naviBasla()
  {
    tp1 = tp;
    naviBegin = true;
    damping = 0.1f;
  }

  void naviYap()
  {
    float nSpeed = 6f;
    if (qq.camModu > 1) nSpeed = 8;
    // Drags are scaled to a 1280×800 reference, e.g. a 10 px drag on a 1280-wide screen at speed 8
    // with deltaTime 0.02 turns 1.6°.
    camAngle += (tp.x - tp1.x) * (1280f / Screen.width) * nSpeed * Time.deltaTime;

    dikeyAci -= (tp.y - tp1.y) * (800f / Screen.height) * nSpeed * Time.deltaTime;
    if (qq.camModu == 1)
    {
      // In the cab the pitch is clamped to -12..34; elsewhere camDikeySet keeps camR and
      // recomputes height and distance.
      dikeyAci = Mathf.Clamp(dikeyAci, -12, 34);
    }
    else
    {
      camDikeySet();
    }

    oncekiParmakAraligi = 0;
    damping = 0.1f;
  }

  void camDikeySet()
  {
    dikeyAci = Mathf.Clamp(dikeyAci, 1, 89);
    // E.g. dikeyAci 70 and camR 14.87 give a height of about 5.09 and a distance of about 13.97.
    height = Mathf.Cos(dikeyAci * Mathf.Deg2Rad) * camR;
    distance = Mathf.Sin(dikeyAci * Mathf.Deg2Rad) * camR;
  }

  void zoomYap()
  {
    float td = Vector2.Distance(tp1, tp2);

    // A gap shrinking from 200 to 160 px gives z = 1.1, moving out 10%; widening by the same
    // amount gives 0.9.
    oncekiParmakAraligi = oncekiParmakAraligi - td;
    camZoom(1f + oncekiParmakAraligi * (1f / 400f));

    oncekiParmakAraligi = td;
  }

  void camZoom(float z)
  {
    // No zooming in below camR 3 or out above 24.
    if (z < 1 && camR < 3) return;
    if (z > 1 && camR > 24) return;
    height *= z;
    distance *= z;
    camYaricap();
  }

  void touchSet()
  {
    camYaricap();
    naviBegin = false;
    // The start values height 5 and distance 14 give atan(5/14) ≈ 19.7°, so dikeyAci ≈ 70.3.
    dikeyAci = 90 - Mathf.Atan(height / distance) * Mathf.Rad2Deg;
    naviM = new Vector2(Screen.width * 0.5f, Screen.height * 0.28f);
  }

  Vector2 tcPos(Vector2 n)
  {
    return new Vector2(n.x, Screen.height - n.y);
  }
}
