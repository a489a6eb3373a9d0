/*
 * Pointer-down handler for menu buttons. It writes its gNo into qq.gorNo, then optionally
 * highlights itself. Type 1 marks one button by renaming it to "SeciliButon1" and tinting it
 * green. The previous holder is found by that name, renamed "abc" and whitened. Type 2 records its
 * name in qq.secBut2, so the next type 1 or type 2 press can whiten it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClickEkle : MonoBehaviour, IPointerDownHandler
{
    public int gNo;
    public int tip;
    qq qq;
    // Start is called before the first frame update
    void Start()
    {
        qq = GameObject.Find("AracOrganize").GetComponent<qq>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        qq.gorNo = gNo;

        if (tip == 1) renkDegis1();
        if (tip == 2) renkDegis2();
    }

    void renkDegis1()
    {
        // The search by name relies on at most one object being called "SeciliButon1" at a time,
        // which the rename to "abc" keeps.
        if (GameObject.Find("SeciliButon1"))
        {
            GameObject eskiButon = GameObject.Find("SeciliButon1");
            eskiButon.name = "abc";
            eskiButon.transform.GetComponent<RawImage>().color = Color.white;
        }
        // Also clears any type 2 highlight, so at most one highlight remains across both types.
        renkBeyaz();
        transform.name = "SeciliButon1";
        transform.GetComponent<RawImage>().color = new Color(0.7f, 1f, 0.7f);
    }

    void renkDegis2()
    {
        renkBeyaz();
        qq.secBut2 = transform.name;
        transform.GetComponent<RawImage>().color = new Color(0.6f, 1f, 0.6f);
    }

    void renkBeyaz()
    {
        if (GameObject.Find(qq.secBut2))
        {
            GameObject eskiButon = GameObject.Find(qq.secBut2);
            eskiButon.transform.GetComponent<RawImage>().color = Color.white;
        }
    }
}
