using UnityEngine;

public class VolvoYakitGostergesi : MonoBehaviour
{
    public Transform gostergePivot;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Uses the pivot's raw z angle (0..360) as the gauge's z scale.
        transform.localScale = new Vector3(1f, 1f, gostergePivot.localEulerAngles.z);
    }
}
