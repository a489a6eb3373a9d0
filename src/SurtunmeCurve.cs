/// <summary>
/// A serializable group of five float tuning values with defaults, stored with whatever component
/// holds it.
/// </summary>
[System.Serializable]
public class SurtunmeCurve {
    public float Tutunma = 0.01f;
    public float TutunmaVal = 11f;
    public float Kayma = 0.02f;
    public float KaymaVal = 10f;
    public float Israr = 0.01f;
}
