// Stands in for Unity Ads (UnityEngine.Advertisements): a rewarded video is ready the frame after Initialize; Show plays it to the end over the next frames, then the next one loads.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool ready;

        public static void Initialize(string gameId) { Engine.Post(() => ready = true); }

        public static bool IsReady(string placementId) { return ready; }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            if (!ready) return;
            ready = false;
            Engine.Print("video ad: Unity Ads " + placementId);
            Engine.Post(() => Engine.Post(() =>
            {
                showOptions.resultCallback(ShowResult.Finished);
                Engine.Post(() => ready = true);
            }));
        }

        internal static void Reset() { ready = false; }
    }
}
