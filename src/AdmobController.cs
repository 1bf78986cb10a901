/*
 * Keeps one ad controller alive across scenes: the first instance's Start claims the static slot,
 * survives scene loads, registers the banner and interstitial unit IDs with the Android AdMob
 * plugin singleton, and preloads an interstitial. The static methods let any script load or show
 * interstitials afterwards.
 */
using UnityEngine;

public class AdmobController : MonoBehaviour
{
    private static GoogleMobileAdBanner banner;
    private const string AdBanner_ID = "YOUR_ADMOB_BANNER_UNIT_ID";
    private const string Interstitial_ID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
    public static AdmobController instance;
    void Start()
    {

        // A later copy destroys its own GameObject and returns before it can re-initialize the
        // plugin.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;

        }
        else
        {
            instance = this;
        }

        DontDestroyOnLoad(this.gameObject);
        SA_Singleton<AndroidAdMobController>.instance.Init(AdBanner_ID);
        SA_Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID(Interstitial_ID);
        RequestInterstitial();
    }
    public static void RequestInterstitial()
    {
        SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd();
    }
    public static void ShowAdFull()
    {
        SA_Singleton<AndroidAdMobController>.instance.ShowInterstitialAd();
    }
}
