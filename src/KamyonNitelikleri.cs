/*
 * Holds per-tractor-model data: the placement offset, wheel prefab indices and camera mount read
 * by AraclariYap, plus geometry, gauge, fuel, price and power values. renkSec recolours every part
 * listed in colorChangingParts. Start varies the price by up to ±5% and rounds it down to whole
 * thousands.
 */
using UnityEngine;

public class KamyonNitelikleri : MonoBehaviour
{
  public GameObject[] colorChangingParts;
  public Color[] colorArray;

  int renkID;
  public int tekOnID;
  public Vector3 prefabKonumu = new Vector3(0, 0.2f, 0.2f);

  public int tekerSayisi = 4;
  public int tekerPlani = 2;
  public int tekArkaID = 1;

  public float genislik = 1.1f;
  public float aks = 1.76f;
  public float aks3 = 0.8f;
  public float kingMesafesi = 1.5f;
  public float yariCap = 0.5035f;
  public float GostergeYakitMax = 55f;
  public float GostergeDevirUcbin = 55f;
  public float GostergeHizYuz = 55f;
  public int sesClipNo = 1;
  public Vector3 camPos = new Vector3(-0.6f, 1.66f, 1.93f);
  public int yakitDepo = 300;

  public int aracFiyati = 100000;
  public int aracGucu = 600;
  public string marka = "Mercedes", model = "Actros";

  // Use this for initialization
  void Start()
  {
    aracFiyati = (int)(Random.Range(0.95f, 1.05f) * aracFiyati);
    // E.g. 100000 × 1.0234 = 102340, which becomes 102000.
    aracFiyati = aracFiyati / 1000 * 1000;
  }

  // Update is called once per frame
  void Update()
  {

  }

  public int renkSec(int renkNo)
  {
    // -1 picks a random index and runs back through renkSec. Other values are clamped into
    // colorArray, e.g. 7 with four colours gives 3.
    if(renkNo == -1)
    {
      return randomRenkSec();
    }
    renkID = Mathf.Clamp(renkNo,0,colorArray.Length-1);
    Color mr = colorArray[renkID];
    for (int i = 0; i < colorChangingParts.Length; i++)
    {
      // Renderer.material gives each renderer its own material instance, so other objects sharing
      // the asset keep their colour.
      colorChangingParts[i].GetComponent<Renderer>().material.color = mr;                 
    }
    return renkID;
  }

  public int randomRenkSec()
  {
    return renkSec(Random.Range(0, colorArray.Length));
  }

  public int renkOku()
  {
    return renkID;
  }
}
