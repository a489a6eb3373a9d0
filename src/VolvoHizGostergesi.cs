using UnityEngine;

public class VolvoHizGostergesi : MonoBehaviour
{
    public Transform gostergePivot;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Vector3 acilar = gostergePivot.localEulerAngles;
        // Euler angles come back in 0..360, so values above 10 are moved into the negative range,
        // e.g. 300 becomes -60.
        if (acilar.z > 10)
            acilar.z -= 360;

        // Keeps the needle between -229 and -27.6 degrees.
        acilar.z = Mathf.Clamp(acilar.z, -229, -27.6f);
        transform.localEulerAngles = acilar;
    }
}
