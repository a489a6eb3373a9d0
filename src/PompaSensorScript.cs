/*
 * Shows random fuel prices on paired TextMesh displays when the scene starts. Entry into and exit
 * from this trigger are then reported to the MenuYonet found on AracOrganize. Entry calls
 * petrolMenuIste with the diesel price in whole units, and exit calls petrolMenuKapat. Either call
 * happens only when the other collider's parent has a child named KTObjesi. Start must run first,
 * because it sets menuYonet.
 */
using UnityEngine;
using UnityEngine.UI;

public class PompaSensorScript : MonoBehaviour
{
    private MenuYonet menuYonet;
    public GameObject dizel;
    public GameObject dizel2;
    public GameObject euroDizel;
    public GameObject euroDizel2;
    public GameObject benzin;
    public GameObject benzin2;
    public GameObject lpg;
    public GameObject lpg2;
    private TextMesh tm;
    /// <summary>
    /// Diesel price in hundredths. It is kept as a field because the trigger handler needs it; the
    /// other prices are locals.
    /// </summary>
    private int dizelFiyat;
    

    // Use this for initialization
    void Start()
    {
        // Integer Random.Range excludes its upper bound, so diesel is 590..604. Euro diesel adds
        // 4..9 to that, and benzin adds a further 15..29. LPG is drawn on its own at 310..349.
        dizelFiyat = Random.Range(590, 605);
        tm = dizel.GetComponent<TextMesh>();
        tm.text = generatePriceText(dizelFiyat);
        tm = dizel2.GetComponent<TextMesh>();
        tm.text = generatePriceText(dizelFiyat);

        int euroDizelFiyat = dizelFiyat + Random.Range(4, 10);
        tm = euroDizel.GetComponent<TextMesh>();
        tm.text = generatePriceText(euroDizelFiyat);
        tm = euroDizel2.GetComponent<TextMesh>();
        tm.text = generatePriceText(euroDizelFiyat);

        int benzinFiyat = euroDizelFiyat + Random.Range(15, 30);
        tm = benzin.GetComponent<TextMesh>();
        tm.text = generatePriceText(benzinFiyat);
        tm = benzin2.GetComponent<TextMesh>();
        tm.text = generatePriceText(benzinFiyat);

        int lpgFiyat = Random.Range(310, 350);
        tm = lpg.GetComponent<TextMesh>();
        tm.text = generatePriceText(lpgFiyat);
        tm = lpg2.GetComponent<TextMesh>();
        tm.text = generatePriceText(lpgFiyat);

        menuYonet = GameObject.Find("AracOrganize").GetComponent<MenuYonet>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Splits hundredths into units and two decimals and pads a one-digit remainder with a zero.
    /// For example, 605 gives "6.05" and 598 gives "5.98".
    /// </summary>
    private string generatePriceText(int price)
    {
        if (price % 100 < 10)
        {
            return "" + price / 100 + ".0" + price % 100;
        }
        else
        {
            return "" + price / 100 + "." + price % 100;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.parent.Find("KTObjesi")) //Araç sahayasına girdiyse
        {
            menuYonet.petrolMenuIste(dizelFiyat/100.0f);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.transform.parent.Find("KTObjesi")) //Araç sahayasına girdiyse
        {
            menuYonet.petrolMenuKapat();
        }
    }
}
