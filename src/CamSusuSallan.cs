/*
 * Animates a swinging rotation driven by changes in qq.hiz. Each frame a damped spring pulls aci
 * back toward zero, and the change in doubled speed since the last frame kicks it by at most ±2
 * degrees. The angle is clamped to -10..88 and applied around the local right axis, starting from
 * the rotation captured at Start.
 */
using UnityEngine;

public class CamSusuSallan : MonoBehaviour
{
    float aci;
    float oncekiHz;
    float salHz;

    float hizFarki;

    qq qq;
    Vector3 initRot;
    // Start is called before the first frame update
    void Start()
    {
        qq = GameObject.Find("AracOrganize").GetComponent<qq>();
        initRot = transform.localEulerAngles;
    }

    // Update is called once per frame
    void Update()
    {
        salHz -= 0.016f * aci;
        salHz *= 0.99f;
        aci += salHz;

        hizFarki = Mathf.Clamp(2f * qq.hiz - oncekiHz, -2f, 2f);

        aci = Mathf.Clamp(aci + hizFarki, -10, 88);


        oncekiHz = 2f * qq.hiz;

        transform.localEulerAngles = initRot;
        transform.RotateAround(transform.position, transform.right, aci);
    }
}
