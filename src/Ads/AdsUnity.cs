using System;
using UnityEngine;
using UnityEngine.Advertisements;

namespace Ads
{
    /// <summary>
    /// Rewarded videos from Unity Ads, the fallback of Google's. Only the first instance survives scene loads.
    /// </summary>
    public class AdsUnity : MonoBehaviour
    {
        [SerializeField] private string gameId;
        [SerializeField] private string placementId = "rewardedVideo";

        public static AdsUnity Instance;
        public Action onLoadedVideo { get; set; }
        private bool ready;

        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
                DontDestroyOnLoad(this);
            }
            else
            {
                Destroy(gameObject);
            }
        }

        private void Start()
        {
            Advertisement.Initialize(gameId);
        }

        /// <summary>
        /// Listeners hear when a video becomes ready.
        /// </summary>
        private void Update()
        {
            bool isReady = IsReady();
            if (isReady && !ready && onLoadedVideo != null) onLoadedVideo();
            ready = isReady;
        }

        public bool IsReady()
        {
            return Advertisement.IsReady(placementId);
        }

        /// <summary>
        /// onComplete runs only when the video was watched to the end.
        /// </summary>
        public void ShowVideoUnity(Action onComplete)
        {
            Advertisement.Show(placementId, new ShowOptions
            {
                resultCallback = result =>
                {
                    if (result == ShowResult.Finished)
                    {
                        CustomAnalytics.LogWatchVideoReward("Video unity");
                        onComplete();
                    }
                }
            });
        }
    }
}
