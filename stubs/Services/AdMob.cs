// Stand-in for the Android Native plug-in's SA_Singleton, AndroidAdMobController, GooglePlayManager and GoogleMobileAdBanner: prints `ad:` and `leaderboard:` lines.
public abstract class SA_Singleton<T> where T : SA_Singleton<T>, new()
{
    static T _instance;

    public static T instance
    {
        get
        {
            if (_instance == null) _instance = new T();
            return _instance;
        }
    }

    public static T Instance { get { return instance; } }
}

/// <summary>
/// Each method only prints a line; no ad or plug-in call is made.
/// </summary>
public class AndroidAdMobController : SA_Singleton<AndroidAdMobController>
{
    public void Init(string bannerUnitId)
    {
        System.Console.WriteLine("ad: init " + bannerUnitId);
    }

    public void SetInterstisialsUnitID(string unitId)
    {
        System.Console.WriteLine("ad: interstitial unit " + unitId);
    }

    public void LoadInterstitialAd()
    {
        System.Console.WriteLine("ad: load interstitial");
    }

    public void ShowInterstitialAd()
    {
        System.Console.WriteLine("ad: show interstitial");
    }
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
    public void SubmitScoreById(string leaderboardId, long score)
    {
        System.Console.WriteLine("leaderboard: " + leaderboardId + " " + score);
    }
}

public class GoogleMobileAdBanner
{
}
