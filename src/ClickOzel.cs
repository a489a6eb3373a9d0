/*
 * Animates a zoom of the map element when it is pressed. The tap is first scaled into a 1280×800
 * reference frame. The press then sets a step counter, and each physics step moves the zoom on
 * until the counter is back at zero. A counter running from 20 up to 30 zooms in, and one running
 * from 10 down to 0 zooms out.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickOzel : MonoBehaviour, IPointerDownHandler {

    public int gNo;

    private int zoom;
    private float xx;
    private float yy;

    void FixedUpdate() {
        if (zoom > 0) { haritaZoom(); }
    }

    public void OnPointerDown(PointerEventData eventData) {
        Vector2 pos = eventData.position;
        // Example: a tap at (960, 540) on a 1920×1080 screen becomes (640, 400), the centre, which
        // gives a zero offset.
        pos = new Vector2((pos.x / Screen.width) * 1280f, (pos.y / Screen.height) * 800f);

        if (gNo == 1) {     //harita
            haritaZoomSet(pos);
        }
    }

    void haritaZoomSet(Vector2 position) {
        if (transform.localScale.x > 1) {
            zoom = 10;
            xx = transform.localPosition.x;
            yy = transform.localPosition.y;
        } else {
            //---son gesture noktasını orijin kabul etmek.
            zoom = 20;
            xx = -(position.x - 640f);
            yy = -(position.y - 400f);
            yy += transform.parent.localPosition.y;
        }
    }

    void haritaZoom() {
        float oran;
        if (zoom < 11) {
            zoom--;
            oran = zoom * 0.1f;
            // The counter runs from 9 down to 0, so the scale falls from 2.8 to 1 and the position
            // returns to zero.
            transform.localScale = Vector3.one * (1f + 2 * oran);
            transform.localPosition = new Vector3(xx * oran, yy * oran, 0f);
            transform.GetChild(0).localScale *= 1.1f;
            if (zoom == 0) { transform.GetChild(0).localScale = Vector3.one; }
        } else {
            zoom++;
            // Example: zoom 25 gives oran 1, scale 2 and position (xx, yy); at 30 the scale is 3.
            oran = (zoom - 20) * 0.2f;
            transform.localScale = Vector3.one * (oran + 1f);
            transform.localPosition = new Vector3(xx * oran, yy * oran, 0f);
            transform.GetChild(0).localScale *= 0.87f;
            if (zoom == 30) {
                zoom = 0;
                transform.GetChild(0).localScale = Vector3.one * 0.3f;
            }
        }
    }
}
