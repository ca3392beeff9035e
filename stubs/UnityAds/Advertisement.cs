// Stands in for Unity Ads (UnityEngine.Advertisements): a video is ready once initialized; a shown video is printed and finishes.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return isInitialized;
        }

        /// <summary>The video plays for the player, then its result comes on the next frame.</summary>
        public static void Show(string placementId, ShowOptions showOptions)
        {
            Engine.Print("video ad: " + placementId);
            Engine.Post(() => showOptions.resultCallback(ShowResult.Finished));
        }
    }
}
