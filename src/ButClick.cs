using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets qq.gorNo to this button's gNo when the button is clicked.
/// </summary>
public class ButClick : MonoBehaviour
{
    public int gNo;
    qq qq;

    // Start is called before the first frame update
    void Start()
    {
        qq = GameObject.Find("AracOrganize").GetComponent<qq>();
        GetComponent<Button>().onClick.AddListener(kliklendiginde);
    }

    void kliklendiginde()
    {
        qq.gorNo = gNo;
    }
}
