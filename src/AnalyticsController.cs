/*
 * Keeps one random user number in PlayerPrefs and, once Firebase reports its dependencies
 * available, turns on analytics collection under that number; AnalyticsGonder then sends custom
 * events. The number is read in Start before the asynchronous dependency check begins, so
 * InitializeFirebase always sees it set.
 */
using UnityEngine;
using Firebase;
using Firebase.Analytics;

public class AnalyticsController : MonoBehaviour
{
    private int kullaniciID;

    private void Start()
    {
        DontDestroyOnLoad(gameObject);
        kullaniciIDOku();
     
        Firebase.FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task => {
            var dependencyStatus = task.Result;
            if (dependencyStatus == Firebase.DependencyStatus.Available)
            {
                InitializeFirebase();
            }
            else
            {
                Debug.LogError(System.String.Format(
                  "Could not resolve all Firebase dependencies: {0}", dependencyStatus));
            }
        });
    }

    void Update() { }

    void InitializeFirebase()
    {
        FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
        FirebaseAnalytics.SetUserId(kullaniciID.ToString());
    }

    public void AnalyticsGonder(string msj, int deger)
    {
        // Each call logs one "SMCustom" event with the parameter named msj and value deger.
        FirebaseAnalytics.LogEvent("SMCustom", msj, deger);
    }

    void kaydet(int id)
    {
        PlayerPrefs.SetInt("KullaniciID", id);
        PlayerPrefs.Save();
    }

    int oku(int n)
    {
        return PlayerPrefs.GetInt("KullaniciID"); 
    }

    void kullaniciIDOku()
    {
        kullaniciID = PlayerPrefs.GetInt("KullaniciID");
        // GetInt returns 0 for a missing key, so 0 means no number yet; a new one from 1 to
        // 99,999,999 is drawn (the int maximum is excluded) and saved for later runs.
        if (kullaniciID == 0)
        {
            kullaniciID = Random.Range(1, 100000000);
            PlayerPrefs.SetInt("KullaniciID", kullaniciID);
            PlayerPrefs.Save();
        }
    }
}
