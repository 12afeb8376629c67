// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements). The ad service is not rebuilt:
// ads are ready once the SDK is initialized with a game id, and showing one prints one line and
// reports it watched to the caller's result callback.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static string gameId;

        public static void Initialize(string gameId) { Advertisement.gameId = gameId; }
        public static bool IsReady() { return !string.IsNullOrEmpty(gameId); }
        public static bool IsReady(string placementId) { return IsReady(); }
        public static void Show() { Show(null, null); }
        public static void Show(string placementId) { Show(placementId, null); }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            if (!IsReady())
            {
                showOptions?.resultCallback?.Invoke(ShowResult.Failed);
                return;
            }
            Console.WriteLine("Advertisement.Show: " + (placementId ?? "default"));
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
