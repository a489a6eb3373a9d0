/*
 * Records each button's press state in qq.prsGor at index pNo: 1 while held, 2 after release or
 * pointer exit.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PressEkle : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler {

    public int pNo;

    private qq qq;


    // Use this for initialization
    void Start () {
        qq = GameObject.Find("AracOrganize").GetComponent<qq>();

        if (pNo == 7) {     //------Dokunmatık ekrandan aşağı yukarı genişletsin diye.
            transform.gameObject.AddComponent<DragEkle>();
        }
    }
	
	public void OnPointerDown(PointerEventData data) {
        renkSet(1);
        // Only button 7 stores the negated press y; its added DragEkle overwrites it with the
        // positive y during drags.
        if (pNo == 7) { qq.pointY = (int)(-data.position.y); }
    }

    public void OnPointerUp(PointerEventData data) {
        renkSet(2);
    }

    public void OnPointerExit(PointerEventData data) {
        renkSet(2);
    }

    void renkSet(int pg) {
        // pNo must be between 0 and 7, since prsGor has eight slots.
        qq.prsGor[pNo] = pg;

        // Only buttons 3 and 4 tint green while held.
        if (pNo > 2 && pNo < 5) {
            if (pg == 1) {
                transform.GetComponent<RawImage>().color = new Color(0.7f, 1f, 0.7f);
            } else {
                transform.GetComponent<RawImage>().color = Color.white;
            }
        }
    }

}
