using System;
using UnityEngine;
using UnityEngine.Advertisements;

namespace Ads
{
    /// <summary>
    /// Unity Ads' rewarded video. The first copy lives across scenes; onComplete runs only for a
    /// video watched to the end.
    /// </summary>
    public class AdsUnity : MonoBehaviour
    {
        public static AdsUnity Instance;
        [SerializeField] private string gameId;
        [SerializeField] private string placementId = "rewardedVideo";
        public Action onLoadedVideo { get; set; }

        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
                DontDestroyOnLoad(gameObject);
                Advertisement.Initialize(gameId, false);
            }
            else
            {
                Destroy(gameObject);
            }
        }

        public bool IsReady()
        {
            return Advertisement.IsReady(placementId);
        }

        public void ShowVideoUnity(Action onComplete)
        {
            Advertisement.Show(placementId, new ShowOptions
            {
                resultCallback = result =>
                {
                    if (result == ShowResult.Finished) onComplete();
                    if (onLoadedVideo != null) onLoadedVideo();
                }
            });
        }
    }
}
