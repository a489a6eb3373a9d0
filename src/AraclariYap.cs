/*
 * Builds vehicle objects at runtime from the prefab arrays: a drivable tractor, a kinematic
 * tractor with its configurator left inactive, and a trailer. Each builder creates an empty root
 * with a Rigidbody, instantiates a model under it at the model's own prefabKonumu offset, and adds
 * a configurator component that receives wheel prefabs chosen by indices stored on the model.
 * CekiciYapimiBaslat also needs the scene objects "KTObjesi" (created by KameraKontrol in Awake)
 * and "car" to exist. It moves the root to the "car" position and then hangs "car" under the
 * camera target. arcTr holds the root of the most recent tractor built.
 */
using UnityEngine;

public class AraclariYap : MonoBehaviour
{
  public Transform[] Araclar;
  public Transform[] Tekerler;
  public Transform[] Dorseler;
  Transform arcTr;

  public void CekiciYapimiBaslat(int cn,int renkNo)
  {
    GameObject arc = new GameObject("Cekici" + cn);
    // DorseYapilandirIslet.OnCollisionEnter treats contacts tagged "Cars" as vehicle hits that add
    // damage.
    arc.tag = "Cars";
    arc.AddComponent<Rigidbody>();

    arcTr = arc.transform;
    // cn indexes Araclar directly, so a value outside the array throws before anything is
    // configured.
    Transform cekiciModeli = Instantiate(Araclar[cn], Vector3.zero,Quaternion.identity) as Transform;
    cekiciModeli.SetParent(arcTr);
    KamyonNitelikleri n = cekiciModeli.GetComponent<KamyonNitelikleri>();
    cekiciModeli.localPosition = n.prefabKonumu;
    n.renkSec(renkNo);

    AraciYapilandirIslet aracIslet = arc.AddComponent<AraciYapilandirIslet>();
    aracIslet.cekiciNo = cn;
    aracIslet.aktif = true;

    // The model prefab decides its wheels: tekOnID and tekArkaID are indices into Tekerler.
    aracIslet.tekerOn = Tekerler[n.tekOnID];
    aracIslet.tekerArka = Tekerler[n.tekArkaID];

    // GameObject.Find returns null when nothing has that name, so the camera target must already
    // exist. Its tag is cleared and it is mounted at the model's camPos, which makes the camera
    // ride with the tractor.
    Transform kto = GameObject.Find("KTObjesi").transform;
    kto.tag = "Untagged";
    kto.transform.SetParent(arcTr);
    kto.localPosition = n.camPos;
    kto.localEulerAngles = Vector3.zero;

    Transform car = GameObject.Find("car").transform;
    Vector3 baslangicKonumu = car.position;
    // The tractor spawns 0.8 above the "car" marker, e.g. a marker at y = 0 gives a root at y =
    // 0.8, and takes the marker's rotation.
    baslangicKonumu += Vector3.up * 0.8f;
    arcTr.localPosition = baslangicKonumu;
    arcTr.eulerAngles = car.eulerAngles;
    // After this the marker sits at the camera target's origin and follows it.
    car.transform.SetParent(kto);
    car.localPosition = Vector3.zero;

    Camera.main.transform.localPosition = baslangicKonumu;
  }

  public void GaleriCekicisiYap(int cn,int renkNo)
  {
    GameObject galCek = new GameObject("GalCekici" + cn);
    galCek.AddComponent<Rigidbody>();
    galCek.GetComponent<Rigidbody>().isKinematic = true;

    arcTr = galCek.transform;
    Transform cekiciModeli = Instantiate(Araclar[cn], Vector3.zero, Quaternion.identity) as Transform;
    cekiciModeli.SetParent(arcTr);
    // A negative renkNo turns off the whole LightFar object, while other values switch off only
    // its Spot Light child. renkSec(-1) then picks a random colour, and other negative values
    // clamp to colour 0.
    if (renkNo < 0) cekiciModeli.Find("LightFar").gameObject.SetActive(false);
    else cekiciModeli.Find("LightFar").Find("Spot Light").gameObject.SetActive(false);
    cekiciModeli.Find("LightSinyalSag").gameObject.SetActive(false);
    cekiciModeli.Find("LightSinyalSol").gameObject.SetActive(false);
    KamyonNitelikleri n = cekiciModeli.GetComponent<KamyonNitelikleri>();
    cekiciModeli.localPosition = n.prefabKonumu;
    n.renkSec(renkNo);

    AraciYapilandirIslet aracIslet = galCek.AddComponent<AraciYapilandirIslet>();
    aracIslet.cekiciNo = cn;
    aracIslet.aktif = false;

    aracIslet.tekerOn = Tekerler[n.tekOnID];
    aracIslet.tekerArka = Tekerler[n.tekArkaID];
  }

  public void DorseYapimiBaslat(int id,int tipID)
  {
    GameObject dr = new GameObject("Dorse" + id);
    dr.AddComponent<Rigidbody>();

    Transform dorseModeli = Instantiate(Dorseler[tipID], Vector3.zero, Quaternion.identity) as Transform;
    dorseModeli.SetParent(dr.transform);
    DorseNitelikleri n = dorseModeli.GetComponent<DorseNitelikleri>();
    dorseModeli.localPosition = n.prefabKonumu;

    DorseYapilandirIslet dorseIslet = dr.AddComponent<DorseYapilandirIslet>();

    // The trailer's wheel prefab comes from Tekerler at the index set on the trailer model.
    dorseIslet.arcTekeri = Tekerler[n.tekerID];
  }

  void DumanEkle(int n)
  {
  }
}
