using UnityEngine;

/// <summary>
/// Keeps this object facing the main camera while its first child bobs up and down.
/// </summary>
public class KamerayaBak : MonoBehaviour
{
    Transform cam;
    Transform childOk;

    // Use this for initialization
    void Start()
    {
        cam = Camera.main.transform;
        childOk = transform.GetChild(0);
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(cam);
        // Bob of ±0.1 units at 6 radians per second of game time.
        childOk.localPosition = Vector3.up * 0.1f * Mathf.Sin(Time.time * 6);
    }
}
