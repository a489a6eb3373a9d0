/*
 * Manages a vehicle's optional accessories in a customization menu. For each category it keeps a
 * saved choice, loaded from and written to PlayerPrefs, and a preview choice that the
 * next/previous methods cycle through. Awake maps each category to the numbered child objects
 * under a same-named child of this object, loads the saved values and hides every part. kaydaDon
 * copies saved values into the preview and shows the saved parts; the cycling methods show the
 * previewed part and return a price code; buySelected commits the preview and persists it.
 * kayitlilariCagirGereksizleriSil restores the saved setup, destroys every other option object and
 * moves the chosen light sources onto lamp transforms supplied by MenuYonet.
 */
using UnityEngine;

/// <summary>
/// Bu class aksesuarları yönetiyor.
/// </summary>
public class CustomPartsController : MonoBehaviour
{
    /// <summary>
    /// Price tables indexed by selection number. For object-backed categories a selection k from 1
    /// to the option count reads index k, so each table needs one more entry than its category has
    /// options. Index 0 is not read there, because choosing none returns a code instead of a price.
    /// </summary>
    public int[] paraRuzgarlik;
    public int[] paraKorumalik;
    public int[] paraYaziCamUstu;
    public int[] paraYaziCamAlti;
    public int[] paraAydinlatmaTavan;
    public int[] paraAydinlatmaTampon;
    public int[] paraAynaKrom;
    public int[] paraFar;
    public int[] paraIcAksesuar1;
    public int[] paraIcAksesuar2;
    public int[] paraIcAksesuarPerde;
    public int[] paraIcAydinlatma;
    /// <summary>
    /// The horn and suspension have no scene objects. The lengths of these two tables alone set how
    /// many choices they cycle through, and every index, including 0, can be returned as a price.
    /// </summary>
    public int[] paraKorna;
    public int[] paraSuspansiyon;

    /// <summary>
    /// Option objects per category, filled by getObjList so that element i is the child named i. A
    /// selection value k shows element k-1, and 0 means none.
    /// </summary>
    private GameObject[] objRuzgarliklar;
    private GameObject[] objKorumaliklar;
    private GameObject[] objYaziCamUstu;
    private GameObject[] objYaziCamAlti;
    private GameObject[] objAydinlatmaTavan;
    private GameObject[] objAydinlatmaTampon;
    private GameObject[] objAynaKrom;
    private GameObject[] objFarlar;
    /// <summary>
    /// For the two window accessories the list's first object is reused for every choice and only
    /// its texture changes. Their selections therefore run against icAksesuarTextureleri rather
    /// than against these arrays' lengths.
    /// </summary>
    private GameObject[] objIcAksesuarCam1;
    private GameObject[] objIcAksesuarCam2;
    private GameObject[] objIcAksesuarPerde;
    private GameObject[] objIcAydinlatma;
    /// <summary>
    /// Textures for the two window accessories; selection k applies texture k-1.
    /// </summary>
    public Texture[] icAksesuarTextureleri;

    /// <summary>
    /// Saved state. It changes only through initializeAccessories, buySelected and
    /// kayitlariSifirla, and saveAllAccessories writes it out.
    /// </summary>
    private string yaziCam1 = string.Empty;
    private string yaziCam2 = string.Empty;
    private int ruzgarlik = 0;
    private int korumalik = 0;
    private int yaziCamUstu = 0;
    private int yaziCamAlti = 0;
    private int aydinlatmaTavan = 0;
    private int aydinlatmaTampon = 0;
    private int aynaKrom = 0;
    private int far = 0;
    private int icAksesuar1 = 0;
    private int icAksesuar2 = 0;
    private int icAksesuarPerde = 0;
    private int icAydinlatma = 0;
    private int korna = 0;
    private int suspansiyon = 0;

    /// <summary>
    /// Preview state shown in the menu. The -1 starting values are replaced by the saved values in
    /// kaydaDon, which should run before any cycling method; the strings start empty.
    /// </summary>
    private int currentRuzgarlik = -1;
    private int currentKorumalik = -1;
    private int currentYaziCamUstu = -1;
    private string currentYaziCam1 = string.Empty;
    private int currentYaziCamAlti = -1;
    private string currentYaziCam2 = string.Empty;
    private int currentAydinlatmaTavan = -1;
    private int currentAydinlatmaTampon = -1;
    private int currentAynaKrom = -1;
    private int currentFar = -1;
    private int currentIcAksesuar1 = -1;
    private int currentIcAksesuar2 = -1;
    private int currentIcAksesuarPerde = -1;
    private int currentIcAydinlatma = -1;
    private int currentKorna = -1;
    private int currentSuspansiyon = -1;

    /// <summary>
    /// Found lazily in kaydaDon. nextKorna, previousKorna and buySelected use it without a null
    /// check, so kaydaDon must have run first.
    /// </summary>
    private AraciYapilandirIslet arYapIs;

    private void Awake()
    {
        // The lists must exist before deactivateAllParts walks them, so assignAccessoryObjects has
        // to come first.
        assignAccessoryObjects();
        initializeAccessories();
        deactivateAllParts();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Each next/previous pair moves the preview with wraparound, shows that option and returns the
    /// code from activateSelectedObj.
    /// </summary>
    public int nextRuzgarlik()
    {
        currentRuzgarlik = increaseCurrentVal(currentRuzgarlik, objRuzgarliklar);
        return activateSelectedObj(objRuzgarliklar, currentRuzgarlik, ruzgarlik, paraRuzgarlik);
    }

    public int previousRuzgarlik()
    {
        currentRuzgarlik = decreaseCurrentVal(currentRuzgarlik, objRuzgarliklar);
        return activateSelectedObj(objRuzgarliklar, currentRuzgarlik, ruzgarlik, paraRuzgarlik);
    }

    public int nextKorumalik()
    {
        currentKorumalik = increaseCurrentVal(currentKorumalik, objKorumaliklar);
        return activateSelectedObj(objKorumaliklar, currentKorumalik, korumalik, paraKorumalik);
    }

    public int previousKorumalik()
    {
        currentKorumalik = decreaseCurrentVal(currentKorumalik, objKorumaliklar);
        return activateSelectedObj(objKorumaliklar, currentKorumalik, korumalik, paraKorumalik);
    }

    public int nextYaziCamUstu()
    {
        currentYaziCamUstu = increaseCurrentVal(currentYaziCamUstu, objYaziCamUstu);
        return activateSelectedObj(objYaziCamUstu, currentYaziCamUstu, yaziCamUstu, paraYaziCamUstu);
    }

    public int previousYaziCamUstu()
    {
        currentYaziCamUstu = decreaseCurrentVal(currentYaziCamUstu, objYaziCamUstu);
        return activateSelectedObj(objYaziCamUstu, currentYaziCamUstu, yaziCamUstu, paraYaziCamUstu);
    }

    public int nextYaziCamAlti()
    {
        currentYaziCamAlti = increaseCurrentVal(currentYaziCamAlti, objYaziCamAlti);
        return activateSelectedObj(objYaziCamAlti, currentYaziCamAlti, yaziCamAlti, paraYaziCamAlti);
    }

    public int previousYaziCamAlti()
    {
        currentYaziCamAlti = decreaseCurrentVal(currentYaziCamAlti, objYaziCamAlti);
        return activateSelectedObj(objYaziCamAlti, currentYaziCamAlti, yaziCamAlti, paraYaziCamAlti);
    }

    public int nextAydinlatmaTavan()
    {
        currentAydinlatmaTavan = increaseCurrentVal(currentAydinlatmaTavan, objAydinlatmaTavan);
        return activateSelectedObj(objAydinlatmaTavan, currentAydinlatmaTavan, aydinlatmaTavan, paraAydinlatmaTavan);
    }

    public int previousAydinlatmaTavan()
    {
        currentAydinlatmaTavan = decreaseCurrentVal(currentAydinlatmaTavan, objAydinlatmaTavan);
        return activateSelectedObj(objAydinlatmaTavan, currentAydinlatmaTavan, aydinlatmaTavan, paraAydinlatmaTavan);
    }

    public int nextAydinlatmaTampon()
    {
        currentAydinlatmaTampon = increaseCurrentVal(currentAydinlatmaTampon, objAydinlatmaTampon);
        return activateSelectedObj(objAydinlatmaTampon, currentAydinlatmaTampon, aydinlatmaTampon, paraAydinlatmaTampon);
    }

    public int previousAydinlatmaTampon()
    {
        currentAydinlatmaTampon = decreaseCurrentVal(currentAydinlatmaTampon, objAydinlatmaTampon);
        return activateSelectedObj(objAydinlatmaTampon, currentAydinlatmaTampon, aydinlatmaTampon, paraAydinlatmaTampon);
    }

    public int nextAynaKrom()
    {
        currentAynaKrom = increaseCurrentVal(currentAynaKrom, objAynaKrom);
        return activateSelectedObj(objAynaKrom, currentAynaKrom, aynaKrom, paraAynaKrom);
    }

    public int previousAynaKrom()
    {
        currentAynaKrom = decreaseCurrentVal(currentAynaKrom, objAynaKrom);
        return activateSelectedObj(objAynaKrom, currentAynaKrom, aynaKrom, paraAynaKrom);
    }

    /// <summary>
    /// Headlights cycle from 1 to Length with no none state, unlike increaseCurrentVal. With 3
    /// lamps, next from 3 gives 1 and previous from 1 gives 3.
    /// </summary>
    public int nextFar()
    {
        currentFar++;
        if (currentFar > objFarlar.Length)
            currentFar = 1;

        // The value is never 0 here, so activateSelectedObj returns either 0 for the saved lamp or
        // a price.
        return activateSelectedObj(objFarlar, currentFar, far, paraFar);
    }

    public int previousFar()
    {
        currentFar--;
        if (currentFar < 1)
            currentFar = objFarlar.Length;

        return activateSelectedObj(objFarlar, currentFar, far, paraFar);
    }

    /// <summary>
    /// Cabin lighting uses the same 1..Length cycle as the headlights, so one interior light is
    /// always shown.
    /// </summary>
    public int nextIcAydinlatma()
    {
        currentIcAydinlatma++;
        if (currentIcAydinlatma > objIcAydinlatma.Length)
            currentIcAydinlatma = 1;

        return activateSelectedObj(objIcAydinlatma, currentIcAydinlatma, icAydinlatma, paraIcAydinlatma);
    }

    public int previousIcAydinlatma()
    {
        currentIcAydinlatma--;
        if (currentIcAydinlatma < 1)
            currentIcAydinlatma = objIcAydinlatma.Length;

        return activateSelectedObj(objIcAydinlatma, currentIcAydinlatma, icAydinlatma, paraIcAydinlatma);
    }

    /// <summary>
    /// The range is 0 to icAksesuarTextureleri.Length: one state per texture plus none. With 4
    /// textures, next from 4 gives 0.
    /// </summary>
    public int nextIcAksesuar1()
    {
        currentIcAksesuar1++;
        if (currentIcAksesuar1 > icAksesuarTextureleri.Length)
            currentIcAksesuar1 = 0;
        // tekObjeAktiveEt recognizes this list by its parent's name and textures the single object
        // instead of picking element k-1.
        return activateSelectedObj(objIcAksesuarCam1, currentIcAksesuar1, icAksesuar1, paraIcAksesuar1);
    }

    public int previousIcAksesuar1()
    {
        currentIcAksesuar1--;
        if (currentIcAksesuar1 < 0)
            currentIcAksesuar1 = icAksesuarTextureleri.Length;
        return activateSelectedObj(objIcAksesuarCam1, currentIcAksesuar1, icAksesuar1, paraIcAksesuar1);
    }

    /// <summary>
    /// Same texture-based cycle as nextIcAksesuar1, for the second window accessory.
    /// </summary>
    public int nextIcAksesuar2()
    {
        currentIcAksesuar2++;
        if (currentIcAksesuar2 > icAksesuarTextureleri.Length)
            currentIcAksesuar2 = 0;
        return activateSelectedObj(objIcAksesuarCam2, currentIcAksesuar2, icAksesuar2, paraIcAksesuar2);
    }

    public int previousIcAksesuar2()
    {
        currentIcAksesuar2--;
        if (currentIcAksesuar2 < 0)
            currentIcAksesuar2 = icAksesuarTextureleri.Length;
        return activateSelectedObj(objIcAksesuarCam2, currentIcAksesuar2, icAksesuar2, paraIcAksesuar2);
    }

    public int nextIcAksesuarPerde()
    {
        currentIcAksesuarPerde = increaseCurrentVal(currentIcAksesuarPerde, objIcAksesuarPerde);
        return activateSelectedObj(objIcAksesuarPerde, currentIcAksesuarPerde, icAksesuarPerde, paraIcAksesuarPerde);
    }

    public int previousIcAksesuarPerde()
    {
        currentIcAksesuarPerde = decreaseCurrentVal(currentIcAksesuarPerde, objIcAksesuarPerde);
        return activateSelectedObj(objIcAksesuarPerde, currentIcAksesuarPerde, icAksesuarPerde, paraIcAksesuarPerde);
    }

    /// <summary>
    /// The horn cycles from 0 to paraKorna.Length-1 with no none state. With 3 horns, next from 2
    /// gives 0.
    /// </summary>
    public int nextKorna()
    {
        currentKorna++;
        if (currentKorna > (paraKorna.Length - 1))
            currentKorna = 0;

        // The previewed horn is handed to the vehicle component at once, before pricing.
        arYapIs.KornaSesiSet(currentKorna);

        // Returns 0 for the saved horn and otherwise that horn's price. Unlike
        // activateSelectedObj, there are no negative codes here.
        if (currentKorna == korna)
            return 0;
        return paraKorna[currentKorna];
    }

    public int previousKorna()
    {
        currentKorna--;
        if (currentKorna < 0)
            currentKorna = paraKorna.Length - 1;

        arYapIs.KornaSesiSet(currentKorna);

        if (currentKorna == korna)
            return 0;
        return paraKorna[currentKorna];
    }

    /// <summary>
    /// Suspension cycles like the horn, from 0 to paraSuspansiyon.Length-1, and pushes the new
    /// preview setting to the menu before pricing.
    /// </summary>
    public int nextSuspansiyon()
    {
        currentSuspansiyon++;
        if (currentSuspansiyon > (paraSuspansiyon.Length - 1))
            currentSuspansiyon = 0;

        suspansiyonAyarlariniYap();

        if (currentSuspansiyon == suspansiyon)
            return 0;
        return paraSuspansiyon[currentSuspansiyon];
    }

    public int previousSuspansiyon()
    {
        currentSuspansiyon--;
        if (currentSuspansiyon < 0)
            currentSuspansiyon = paraSuspansiyon.Length - 1;

        suspansiyonAyarlariniYap();

        if (currentSuspansiyon == suspansiyon)
            return 0;
        return paraSuspansiyon[currentSuspansiyon];
    }

    /// <summary>
    /// Derives two factors linearly from the preview index. Index 0 gives 0.95 and 0.16; index 3
    /// gives 0.98 and 0.28.
    /// </summary>
    private void suspansiyonAyarlariniYap()
    {
        float yukariGuncelleme = 0.95f + (0.01f * currentSuspansiyon);
        float asagiGuncelleme = 0.16f + (0.04f * currentSuspansiyon);

        // The label is picked by the language number stored under PlayerPrefs key "Kyt9", which is
        // 0 when missing. Only indexes 0 to 3 in languages 0 to 4 have text; any other combination
        // sends an empty string.
        string txt = string.Empty;
        int dilNo = PlayerPrefs.GetInt("Kyt9");
        if (dilNo == 0)
        {
            if (currentSuspansiyon == 0)
                txt = "Sert süspansiyon";
            if (currentSuspansiyon == 1)
                txt = "Orta sert süspansiyon";
            if (currentSuspansiyon == 2)
                txt = "Yumuşak süspansiyon";
            if (currentSuspansiyon == 3)
                txt = "Çok yumuşak süspansiyon";
        }
        else if (dilNo == 1)
        {
            if (currentSuspansiyon == 0)
                txt = "Suspension setup: Stiff";
            if (currentSuspansiyon == 1)
                txt = "Suspension setup: Normal";
            if (currentSuspansiyon == 2)
                txt = "Suspension setup: Soft";
            if (currentSuspansiyon == 3)
                txt = "Suspension setup: Very Soft";
        }
        else if (dilNo == 2)
        {
            if (currentSuspansiyon == 0)
                txt = "Configuração de suspensão: Stiff";
            if (currentSuspansiyon == 1)
                txt = "Configuração de suspensão: Normal";
            if (currentSuspansiyon == 2)
                txt = "Configuração de suspensão: Soft";
            if (currentSuspansiyon == 3)
                txt = "Configuração de suspensão: Very Soft";
        }
        else if (dilNo == 3)
        {
            if (currentSuspansiyon == 0)
                txt = "Настройка подвески: Stiff";
            if (currentSuspansiyon == 1)
                txt = "Настройка подвески: Normal";
            if (currentSuspansiyon == 2)
                txt = "Настройка подвески: Soft";
            if (currentSuspansiyon == 3)
                txt = "Настройка подвески: Very Soft";
        }
        else if (dilNo == 4)
        {
            if (currentSuspansiyon == 0)
                txt = "Federungseinstellung: Stiff";
            if (currentSuspansiyon == 1)
                txt = "Federungseinstellung: Normal";
            if (currentSuspansiyon == 2)
                txt = "Federungseinstellung: Soft";
            if (currentSuspansiyon == 3)
                txt = "Federungseinstellung: Very Soft";
        }
        // The menu object is looked up by name on every call, and this line throws if
        // "AracOrganize" or its MenuYonet is absent.
        GameObject.Find("AracOrganize").GetComponent<MenuYonet>().suspansiyonAyariDegistir(yukariGuncelleme, asagiGuncelleme, txt);
    }

    /// <summary>
    /// Resets every preview value to its saved value and shows the saved parts. It undoes any
    /// browsing that was not bought.
    /// </summary>
    public void kaydaDon()
    {
        // The vehicle component sits on an object named "Cekici" followed by the arac value of the
        // qq component on "AracOrganize". It is searched only once and then kept.
        if (arYapIs == null)
            arYapIs = GameObject.Find("Cekici" + GameObject.Find("AracOrganize").GetComponent<qq>().arac).GetComponent<AraciYapilandirIslet>();

        currentRuzgarlik = ruzgarlik;
        currentKorumalik = korumalik;
        currentYaziCamUstu = yaziCamUstu;
        currentYaziCamAlti = yaziCamAlti;
        // The saved text is applied after currentYaziCamUstu is restored, so setCurrentYaziCam1
        // writes it onto the saved upper-window object, not the previously previewed one.
        currentYaziCam1 = yaziCam1;
        setCurrentYaziCam1(currentYaziCam1);
        currentYaziCam2 = yaziCam2;
        setCurrentYaziCam2(currentYaziCam2);
        currentAydinlatmaTavan = aydinlatmaTavan;
        currentAydinlatmaTampon = aydinlatmaTampon;
        currentAynaKrom = aynaKrom;
        currentFar = far;
        currentIcAksesuar1 = icAksesuar1;
        currentIcAksesuar2 = icAksesuar2;
        currentIcAksesuarPerde = icAksesuarPerde;
        currentIcAydinlatma = icAydinlatma;
        currentKorna = korna;
        currentSuspansiyon = suspansiyon;

        tekObjeAktiveEt(objRuzgarliklar, ruzgarlik);
        tekObjeAktiveEt(objKorumaliklar, korumalik);
        tekObjeAktiveEt(objYaziCamUstu, yaziCamUstu);
        tekObjeAktiveEt(objYaziCamAlti, yaziCamAlti);
        tekObjeAktiveEt(objAydinlatmaTavan, aydinlatmaTavan);
        tekObjeAktiveEt(objAydinlatmaTampon, aydinlatmaTampon);
        tekObjeAktiveEt(objAynaKrom, aynaKrom);
        tekObjeAktiveEt(objFarlar, far);
        tekObjeAktiveEt(objIcAydinlatma, icAydinlatma);
        tekObjeAktiveEt(objIcAksesuarCam1, icAksesuar1);
        tekObjeAktiveEt(objIcAksesuarCam2, icAksesuar2);
        tekObjeAktiveEt(objIcAksesuarPerde, icAksesuarPerde);
        // Only the horn is sent to the vehicle here. The restored suspension index is not passed
        // to suspansiyonAyarlariniYap.
        arYapIs.KornaSesiSec(korna);
    }

    /// <summary>
    /// MenuYonet scriptini ana sahneden çözümlüyor.
    /// Farları, tavan ve tampon aydınlatmalarını araca monte ediyor.
    /// </summary>
    private void farlariTasi()
    {
        // Relies on far being at least 1, which initializeAccessories and kayitlariSifirla keep.
        // It also relies on the saved lamp still having its "Spot Light" child.
        Transform farParent = GameObject.Find("AracOrganize").GetComponent<MenuYonet>().getFarTransform();
        // The lamp parent is switched on for the move and then returned to its previous active
        // state.
        bool prevState = farParent.gameObject.activeSelf;
        farParent.gameObject.SetActive(true);
        // The lamp's existing spot light is discarded, and the saved headlight's spot light is
        // reparented in its place.
        Destroy(farParent.Find("Spot Light").gameObject);
        objFarlar[far - 1].transform.Find("Spot Light").SetParent(farParent);
        // Roof and bumper lights are moved under the same lamp parent as the headlight.
        aydinlatmaTavanTasi(farParent);
        aydinlatmaTamponTasi(farParent);
        farParent.gameObject.SetActive(prevState);
    }

    private void icAydinlatmaTasi()
    {
        Transform icAydinlatmaParent = GameObject.Find("AracOrganize").GetComponent<MenuYonet>().getKabinLambasiTransform();
        bool prevState = icAydinlatmaParent.gameObject.activeSelf;
        icAydinlatmaParent.gameObject.SetActive(true);
        Destroy(icAydinlatmaParent.Find("Spot Light").gameObject);
        // icAydinlatma is clamped to at least 1, so saved value k takes the light from element
        // k-1.
        objIcAydinlatma[icAydinlatma - 1].transform.Find("Spot Light").SetParent(icAydinlatmaParent);
        icAydinlatmaParent.gameObject.SetActive(prevState);
    }

    private void aydinlatmaTavanTasi(Transform farParent)
    {
        // Any roof light already on the lamp is removed. When the saved value is 0, nothing
        // replaces it.
        Transform obj = farParent.Find("LightTavanFar");
        if (obj != null)
            Destroy(obj.gameObject);

        if (aydinlatmaTavan > 0)
            objAydinlatmaTavan[aydinlatmaTavan - 1].transform.Find("LightTavanFar").SetParent(farParent);
    }

    private void aydinlatmaTamponTasi(Transform farParent)
    {
        // Same replace-then-reparent step as the roof light, for the bumper light.
        Transform obj = farParent.Find("LightFarTampon");
        if (obj != null)
            Destroy(obj.gameObject);

        if (aydinlatmaTampon > 0)
            objAydinlatmaTampon[aydinlatmaTampon - 1].transform.Find("LightFarTampon").SetParent(farParent);
    }

    /// <summary>
    /// Cycles from 0 to Length, where 0 means none. With 3 options, 3 goes to 0; an unrestored -1
    /// becomes 0.
    /// </summary>
    private int increaseCurrentVal(int curVal, GameObject[] objList)
    {
        curVal++;
        if (curVal > objList.Length)
            curVal = 0;
        return curVal;
    }

    /// <summary>
    /// Reverse of increaseCurrentVal. With 3 options, 0 goes to 3; an unrestored -1 also wraps to
    /// 3.
    /// </summary>
    private int decreaseCurrentVal(int curVal, GameObject[] objList)
    {
        curVal--;
        if (curVal < 0)
            curVal = objList.Length;
        return curVal;
    }

    /// <summary>
    /// Referans değer ile seçili değerin karşılaştırılması işlemi yapılıyor.
    /// Böylece parayalazım sistemi gerçekleştiriliyor.
    /// </summary>
    private int activateSelectedObj(GameObject[] objList, int selectedValue, int referenceValue, int[] fiyatListesi)
    {
        // Return codes: a price when a different, non-none option is previewed; -1 when none is
        // previewed while something else is saved; -2 when none is both previewed and saved; 0
        // when the saved option is previewed. With saved 2, preview 3 returns fiyatListesi[3],
        // preview 0 returns -1 and preview 2 returns 0.
        tekObjeAktiveEt(objList, selectedValue);
        if (selectedValue != referenceValue)
        {
            if (selectedValue == 0)
                return -1;

            return fiyatListesi[selectedValue];
        }
        if (selectedValue == 0)
            return -2;

        return 0;
    }

    /// <summary>
    /// Hides the whole list, then shows option k-1 when k is greater than 0; a value of 0 leaves
    /// everything hidden. The list must not be empty whenever k is not 0.
    /// </summary>
    public void tekObjeAktiveEt(GameObject[] objList, int selectedValue)
    {
        deactivateObjectList(objList);

        if (selectedValue != 0)
        {
            // The window-accessory lists are detected by their container's name. For them, the
            // first object is shown and its first child's material gets texture k-1, so k may
            // exceed the list length.
            if (objList[0].transform.parent.name.CompareTo("IcAksesuarCam1") == 0 || objList[0].transform.parent.name.CompareTo("IcAksesuarCam2") == 0)
            {
                objList[0].SetActive(true);
                objList[0].transform.GetChild(0).GetComponent<Renderer>().material.mainTexture = icAksesuarTextureleri[selectedValue - 1];
            }
            else
                objList[selectedValue - 1].SetActive(true);
        }
    }

    /// <summary>
    /// Covers every object-backed category; the horn and suspension have nothing to hide.
    /// </summary>
    private void deactivateAllParts()
    {
        deactivateObjectList(objRuzgarliklar);
        deactivateObjectList(objKorumaliklar);
        deactivateObjectList(objYaziCamUstu);
        deactivateObjectList(objYaziCamAlti);
        deactivateObjectList(objAydinlatmaTavan);
        deactivateObjectList(objAydinlatmaTampon);
        deactivateObjectList(objAynaKrom);
        deactivateObjectList(objFarlar);
        deactivateObjectList(objIcAydinlatma);
        deactivateObjectList(objIcAksesuarCam1);
        deactivateObjectList(objIcAksesuarCam2);
        deactivateObjectList(objIcAksesuarPerde);
    }

    private void deactivateObjectList(GameObject[] goList)
    {
        for (int i = 0; i < goList.Length; i++)
            goList[i].SetActive(false);
    }

    /// <summary>
    /// Performans için tüm geçerli olmayan parçaları siliyor.
    /// </summary>
    public void kayitlilariCagirGereksizleriSil()
    {
        // kaydaDon runs first to show the saved parts and find the vehicle component. Pruning then
        // keeps only the saved option objects. The light moves read element saved-1, which is
        // exactly the kept object because element i is named i.
        kaydaDon();
        removeUnusedObjects();
        farlariTasi();
        icAydinlatmaTasi();
    }

    public void removeUnusedObjects()
    {
        // Keeps only the child named saved-1. A saved 0 gives "-1", which no child has, so the
        // whole category is destroyed. For example, ruzgarlik 3 keeps child "2".
        removeByName(objRuzgarliklar, (ruzgarlik - 1).ToString());
        removeByName(objKorumaliklar, (korumalik - 1).ToString());
        removeByName(objYaziCamUstu, (yaziCamUstu - 1).ToString());
        removeByName(objYaziCamAlti, (yaziCamAlti - 1).ToString());
        removeByName(objAydinlatmaTavan, (aydinlatmaTavan - 1).ToString());
        removeByName(objAydinlatmaTampon, (aydinlatmaTampon - 1).ToString());
        removeByName(objAynaKrom, (aynaKrom - 1).ToString());
        removeByName(objFarlar, (far - 1).ToString());
        removeByName(objIcAydinlatma, (icAydinlatma - 1).ToString());

        // negatif sayılar geri dönüyordu.
        if (icAksesuar1 == 0)
            removeByName(objIcAksesuarCam1, "-1");
        if (icAksesuar2 == 0)
            removeByName(objIcAksesuarCam2, "-1");

        removeByName(objIcAksesuarPerde, (icAksesuarPerde - 1).ToString());
    }

    /// <summary>
    /// Destroys every element whose name differs from the given one.
    /// </summary>
    private void removeByName(GameObject[] objList, string name)
    {
        for (int i = 0; i < objList.Length; i++)
        {
            if (objList[i].name.CompareTo(name) != 0)
                Destroy(objList[i]);
        }
    }

    /// <summary>
    /// Sharedpref'lerden aksesuarları initialize ediyor.
    /// </summary>
    private void initializeAccessories()
    {

        // PlayerPrefs.GetInt returns 0 for a missing key, so a category never saved starts as
        // none.
        ruzgarlik = intOku("ruzgarlik");
        korumalik = intOku("korumalik");
        yaziCamUstu = intOku("yaziCamUstu");
        yaziCam1 = stringOku("yaziCam1");
        // A missing text, which GetString returns as an empty string, is replaced with a fixed
        // default and saved at once.
        if (yaziCam1.CompareTo(string.Empty) == 0)
        {
            yaziCam1 = "lanroFen";
            kaydet("yaziCam1", yaziCam1);
        }

        yaziCamAlti = intOku("yaziCamAlti");
        yaziCam2 = stringOku("yaziCam2");
        if (yaziCam2.CompareTo(string.Empty) == 0)
        {
            yaziCam2 = "lanroFen";
            kaydet("yaziCam2", yaziCam2);
        }

        aydinlatmaTavan = intOku("aydinlatmaTavan");
        aydinlatmaTampon = intOku("aydinlatmaTampon");
        aynaKrom = intOku("aynaKrom");
        // Headlight and cabin light are clamped to at least 1, because their cycles and the light
        // moves have no none state.
        far = Mathf.Max(1, intOku("far"));
        icAydinlatma = Mathf.Max(1, intOku("icAydinlatma"));
        icAksesuar1 = intOku("icAksesuar1");
        icAksesuar2 = intOku("icAksesuar2");
        icAksesuarPerde = intOku("icAksesuarPerde");
        korna = intOku("korna");
        suspansiyon = intOku("suspansiyon");
    }

    /// <summary>
    /// Aksesuar Organize GameObjesi diğer objeleri içinde barındırıyor.
    /// Aksesuar objeleri, gameobjeleri ile ilişkilendiriliyor.
    /// </summary>
    private void assignAccessoryObjects()
    {
        // Each name must be a direct child of this object; a missing one makes getObjList throw.
        objRuzgarliklar = getObjList("Ruzgarliklar");
        objKorumaliklar = getObjList("Korumaliklar");
        objYaziCamUstu = getObjList("YaziCamUstu");
        objYaziCamAlti = getObjList("YaziCamAlti");
        objAydinlatmaTavan = getObjList("AydinlatmaTavan");
        objAydinlatmaTampon = getObjList("AydinlatmaTampon");
        objAynaKrom = getObjList("AynaKrom");
        objFarlar = getObjList("Farlar");
        objIcAydinlatma = getObjList("IcAydinlatma");
        objIcAksesuarCam1 = getObjList("IcAksesuarCam1");
        objIcAksesuarCam2 = getObjList("IcAksesuarCam2");
        objIcAksesuarPerde = getObjList("IcAksesuarPerde");
    }

    private GameObject[] getObjList(string name)
    {
        // Children are looked up by the names "0" to "n-1" rather than by sibling order, so
        // element i is always the child named i. A gap in the numbering, such as "0" and "2",
        // makes Find return null and throws.
        Transform parentObj = transform.Find(name);
        GameObject[] output = new GameObject[parentObj.childCount];
        for (int i = 0; i < parentObj.childCount; i++)
        {
            output[i] = parentObj.Find(i.ToString()).gameObject;
        }

        return output;
    }

    /// <summary>
    /// Each kaydet call also calls PlayerPrefs.Save, so this writes to storage 16 times.
    /// </summary>
    public void saveAllAccessories()
    {
        kaydet("ruzgarlik", ruzgarlik);
        kaydet("korumalik", korumalik);
        kaydet("yaziCamUstu", yaziCamUstu);
        kaydet("yaziCam1", yaziCam1);
        kaydet("yaziCamAlti", yaziCamAlti);
        kaydet("yaziCam2", yaziCam2);
        kaydet("aydinlatmaTavan", aydinlatmaTavan);
        kaydet("aydinlatmaTampon", aydinlatmaTampon);
        kaydet("aynaKrom", aynaKrom);
        kaydet("far", far);
        kaydet("icAydinlatma", icAydinlatma);
        kaydet("icAksesuar1", icAksesuar1);
        kaydet("icAksesuar2", icAksesuar2);
        kaydet("icAksesuarPerde", icAksesuarPerde);
        kaydet("korna", korna);
        kaydet("suspansiyon", suspansiyon);
    }

    /// <summary>
    /// Commits every preview value, applies the bought suspension on the vehicle and persists
    /// everything. kaydaDon must run first, both to set arYapIs and because otherwise the -1
    /// preview values would be stored.
    /// </summary>
    public void buySelected()
    {
        ruzgarlik = currentRuzgarlik;
        korumalik = currentKorumalik;
        yaziCam1 = currentYaziCam1;
        yaziCam2 = currentYaziCam2;

        yaziCamUstu = currentYaziCamUstu;
        yaziCamAlti = currentYaziCamAlti;
        aydinlatmaTavan = currentAydinlatmaTavan;
        aydinlatmaTampon = currentAydinlatmaTampon;
        aynaKrom = currentAynaKrom;
        far = currentFar;
        icAydinlatma = currentIcAydinlatma;
        icAksesuar1 = currentIcAksesuar1;
        icAksesuar2 = currentIcAksesuar2;
        icAksesuarPerde = currentIcAksesuarPerde;
        korna = currentKorna;
        suspansiyon = currentSuspansiyon;
        arYapIs.suspansiyonUygula(suspansiyon);
        saveAllAccessories();
    }

    /// <summary>
    /// Resets only the saved values and storage; preview state and visible parts stay until
    /// kaydaDon. Headlight and cabin light reset to 1, not 0.
    /// </summary>
    public void kayitlariSifirla()
    {
        ruzgarlik = 0;
        korumalik = 0;
        yaziCamUstu = 0;
        yaziCamAlti = 0;
        aydinlatmaTavan = 0;
        aydinlatmaTampon = 0;
        aynaKrom = 0;
        far = 1;
        icAydinlatma = 1;
        icAksesuar1 = 0;
        icAksesuar2 = 0;
        icAksesuarPerde = 0;
        korna = 0;
        suspansiyon = 0;
        saveAllAccessories();
    }

    /// <summary>
    /// Returns the category's container, reached through its first option; this throws if the
    /// category has no options.
    /// </summary>
    public Transform ruzgarlikTransform()
    {
        return objRuzgarliklar[0].transform.parent;
    }

    public Transform korumalikTransform()
    {
        return objKorumaliklar[0].transform.parent;
    }

    public Transform yaziCamUstuTransform()
    {
        return objYaziCamUstu[0].transform.parent;
    }

    public Transform yaziCamAltiTransform()
    {
        return objYaziCamAlti[0].transform.parent;
    }

    public Transform aydinlatmaTavanTransform()
    {
        return objAydinlatmaTavan[0].transform.parent;
    }

    public Transform aydinlatmaTamponTransform()
    {
        return objAydinlatmaTampon[0].transform.parent;
    }

    public Transform aynaKromTransform()
    {
        return objAynaKrom[0].transform.parent;
    }

    public Transform farTransform()
    {
        return objFarlar[0].transform.parent;
    }

    public Transform icAydinlatmaTransform()
    {
        return objIcAydinlatma[0].transform.parent;
    }

    public Transform icAksesuarCam1Transform()
    {
        return objIcAksesuarCam1[0].transform.parent;
    }

    public Transform icAksesuarCam2Transform()
    {
        return objIcAksesuarCam2[0].transform.parent;
    }

    public Transform icAksesuarCamPerdeTransform()
    {
        return objIcAksesuarPerde[0].transform.parent;
    }

    /// <summary>
    /// Reklam oluşturma ekranındaki aktif aksesuar
    /// </summary>
    public int getCurrentYaziCamUstu()
    {
        // Returns the preview value, not the saved one.
        return currentYaziCamUstu;
    }

    /// <summary>
    /// Reklam oluşturma ekranındaki aktif aksesuar
    /// </summary>
    public int getCurrentYaziCamAlti()
    {
        return currentYaziCamAlti;
    }

    /// <summary>
    /// Reklam oluşturma ekranındaki aktif aksesuar
    /// </summary>
    public string getCurrentYaziCam1()
    {
        return currentYaziCam1;
    }

    /// <summary>
    /// Reklam oluşturma ekranındaki aktif aksesuar
    /// </summary>
    public string getCurrentYaziCam2()
    {
        return currentYaziCam2;
    }

    /// <summary>
    /// The text is cut to at most 20 characters; a 25-character input keeps its first 20. It is
    /// stored even when no upper-window option is shown, and otherwise written to the first
    /// TextMesh under the previewed option.
    /// </summary>
    public void setCurrentYaziCam1(string str)
    {
        str = str.Substring(0, Mathf.Min(20, str.Length));
        currentYaziCam1 = str;

        if (currentYaziCamUstu > 0)
        {
            GameObject obj = objYaziCamUstu[currentYaziCamUstu - 1];
            TextMesh txtMesh = obj.GetComponentInChildren<TextMesh>();
            txtMesh.text = str;
        }
    }

    /// <summary>
    /// Same 20-character cut and TextMesh update as setCurrentYaziCam1, for the lower-window
    /// option.
    /// </summary>
    public void setCurrentYaziCam2(string str)
    {
        str = str.Substring(0, Mathf.Min(20, str.Length));
        currentYaziCam2 = str;

        if (currentYaziCamAlti > 0)
        {
            GameObject obj = objYaziCamAlti[currentYaziCamAlti - 1];
            TextMesh txtMesh = obj.GetComponentInChildren<TextMesh>();
            txtMesh.text = str;
        }
    }

    #region PlayerPrefs
    /// <summary>
    /// PlayerPrefs'den kaydetmek için kullanılıyor.
    /// </summary>
    private void kaydet(string name, int deger)
    {
        // Keys are the name prefixed with "Aksesuar", for example "Aksesuarfar". Save flushes to
        // storage at once.
        PlayerPrefs.SetInt("Aksesuar" + name, deger);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// PlayerPrefs'den kaydetmek için kullanılıyor.
    /// </summary>
    private void kaydet(string name, string deger)
    {
        PlayerPrefs.SetString("Aksesuar" + name, deger);
        PlayerPrefs.Save();
    }

    private string stringOku(string name)
    {
        // Uses the same "Aksesuar" prefix as kaydet and returns an empty string when the key is
        // missing.
        return PlayerPrefs.GetString("Aksesuar" + name);
    }

    private int intOku(string name)
    {
        return PlayerPrefs.GetInt("Aksesuar" + name);
    }
    #endregion
}
