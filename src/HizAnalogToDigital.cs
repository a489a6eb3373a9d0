using UnityEngine;

public class HizAnalogToDigital : MonoBehaviour
{

    public GameObject digitalGosterge;
    TextMesh tm;

    // Use this for initialization
    void Start()
    {
        tm = digitalGosterge.GetComponent<TextMesh>();
        // Refreshes every 0.5 s after a 1 s delay rather than every frame.
        InvokeRepeating("updateNumber", 1f, 0.5f);
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void updateNumber()
    {
        // Shows the needle's z rotation in degrees, rounded, as the digital reading.
        tm.text = Mathf.Round(transform.localEulerAngles.z).ToString();
    }
}
