// Stand-in for Unity Ads (UnityEngine.Advertisements): ready once initialised; showing prints the ad and finishes.
namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool _initialized;

        public static bool isSupported { get { return true; } }

        public static void Initialize(string gameId)
        {
            _initialized = true;
        }

        public static bool IsReady()
        {
            return _initialized;
        }

        // Before Initialize the show fails; after it the video is watched to the end.
        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = ShowResult.Failed;
            if (_initialized)
            {
                System.Console.WriteLine("ad: rewarded video");
                result = ShowResult.Finished;
            }
            if (options != null && options.resultCallback != null) options.resultCallback(result);
        }

        // Called by Host.Reset: not initialised.
        internal static void Reset()
        {
            _initialized = false;
        }
    }
}
