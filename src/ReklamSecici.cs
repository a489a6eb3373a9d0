using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Puts a randomly chosen or explicitly set advert image on the billboard; the index also serves as
/// the current load type.
/// </summary>
public class ReklamSecici : MonoBehaviour
{
    public Texture2D[] reklamResimleri; //Inspector'den yuklenecek
    public GameObject reklamPanosu;//Inspector'den yuklenecek
    public string[] yukIsimleri;//Inspector'den yuklenecek
    public string[] yukIsimleriIng;//Inspector'den yuklenecek
    public string[] yukIsimleriBR;//Inspector'den yuklenecek
    public string[] yukIsimleriRU;//Inspector'den yuklenecek
    public string[] yukIsimleriDE;//Inspector'den yuklenecek
    public int[] yukTonaji;//Inspector'den yuklenecek

    /// <summary>
    /// -1 means nothing has been chosen yet; Start then picks a random advert.
    /// </summary>
    private int guncelYukCesidi = -1; //İlk durumda panodaki reklamı rastgele değiştirir

    // Start is called before the first frame update
    void Start()
    {
        // If yukCesidiSec ran before Start, the chosen advert is kept instead of being replaced by
        // a random one.
        if (guncelYukCesidi == -1)
        {
            int yukCesidiSayisi = reklamResimleri.Length;

            // With no images assigned the value stays -1, and yukCesidiOku returns -1.
            if (yukCesidiSayisi > 0)
            {
                guncelYukCesidi = Random.Range(0, yukCesidiSayisi);
                reklamPanosu.GetComponent<Renderer>().material.mainTexture = reklamResimleri[guncelYukCesidi];
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The index is not range checked; it must be within reklamResimleri.
    /// </summary>
    public void yukCesidiSec(int yukCesidi)
    {
        guncelYukCesidi = yukCesidi;
        reklamPanosu.GetComponent<Renderer>().material.mainTexture = reklamResimleri[guncelYukCesidi];
    }

    public int yukCesidiOku()
    {
        return guncelYukCesidi;
    }

}
