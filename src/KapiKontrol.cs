/*
 * Swings two door transforms open while a collider stays in this object's trigger and back when
 * one leaves, by easing each door's local angles toward a target every frame. Start keeps each
 * door's starting y angle with zero x; opening sets the target z to 90 and closing sets it to 0.
 */
using UnityEngine;

public class KapiKontrol : MonoBehaviour
{
    public Transform kapi1;
    public Transform kapi2;

    private bool kapiAcik = false;
    private Vector3 targetRot1;
    private Vector3 targetRot2;

    void Start()
    {
        targetRot1 = new Vector3(0, kapi1.transform.localEulerAngles.y, 0);
        targetRot2 = new Vector3(0, kapi2.transform.localEulerAngles.y, 0);
    }

    
    void Update()
    {
        kapi1.transform.localEulerAngles = Vector3.Lerp(kapi1.transform.localEulerAngles, targetRot1, 2f * Time.deltaTime);
        kapi2.transform.localEulerAngles = Vector3.Lerp(kapi2.transform.localEulerAngles, targetRot2, 2f * Time.deltaTime);
    }

    void OnTriggerStay(Collider other)
    {
        if(!kapiAcik)
            kapiyiAc();
    }

    void OnTriggerExit(Collider other)
    {
        kapiyiKapat();
    }

    void kapiyiAc()
    {
        kapiAcik = true;
        targetRot1.z = 90;
        targetRot2.z = 90;
    }

    void kapiyiKapat()
    {
        kapiAcik = false;
        targetRot1.z = 0;
        targetRot2.z = 0;
    }
}
