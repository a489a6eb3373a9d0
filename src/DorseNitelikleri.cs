/*
 * Holds per-trailer-prefab data: the wheel prefab index, the light objects, the placement offset,
 * the geometry read by DorseYapilandirIslet, and cargo tonnage and names. Start switches all five
 * lights off.
 */
using UnityEngine;

public class DorseNitelikleri : MonoBehaviour
{
  public int tekerID;
  public GameObject lightStop, lightReverse, lightSinyalSag, lightSinyalSol, lightFar;
  public Vector3 prefabKonumu = new Vector3(0, 0.2f, 0.2f);

  public float genislik = 1.1f;
  /// <summary>
  /// aks is the local z of the middle axle, and the other two axles sit tekerAralik ahead and
  /// behind it: with the defaults they are at -8, -6.5 and -9.5.
  /// </summary>
  public float aks = -8;
  public float tekerAralik = 1.5f;
  public float yayBoyu = 0.2f;
  public float tekerRadius = 0.55f;
  public float dorseBoyu = 9;

  public int yukTonaji = 20;
  public string yukIsmi = string.Empty, yukIsmiIng = string.Empty, yukIsmiBR = string.Empty, yukIsmiRU = string.Empty;
  public string yukIsmiDE = string.Empty;

  // Use this for initialization
  void Start()
  {
    lightFar.SetActive(false);
    lightStop.SetActive(false);
    lightReverse.SetActive(false);
    lightSinyalSag.SetActive(false);
    lightSinyalSol.SetActive(false);
  }

  // Update is called once per frame
  void Update()
  {

  }
}
