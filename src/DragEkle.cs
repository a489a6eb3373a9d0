/*
 * While a drag is under way, copies the pointer's screen y into qq.pointY on the shared
 * AracOrganize object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragEkle : MonoBehaviour, IDragHandler {

    private qq qq;

    // Use this for initialization
    void Start () {
        qq = GameObject.Find("AracOrganize").GetComponent<qq>();

    }

    public void OnDrag(PointerEventData data) {
        if (data.dragging) {
            qq.pointY = (int)data.position.y;
        }
    }

}
