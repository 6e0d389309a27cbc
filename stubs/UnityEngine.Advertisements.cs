// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad is fetched or shown; it is
// ready once initialized, prints what it shows and reports the result to the callback.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        internal static bool initialized;

        public static void Initialize(string gameId)
        {
            initialized = true;
            Console.WriteLine("Unity Ads: initialized " + gameId);
        }

        public static bool IsReady(string placementId = null) => initialized;

        public static void Show(string placementId = null, ShowOptions showOptions = null)
        {
            Console.WriteLine("Unity Ads: " + (initialized ? "shows " : "not ready for ") + (placementId ?? "the default ad"));
            showOptions?.resultCallback?.Invoke(initialized ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
