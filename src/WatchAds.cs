/*
 * Static facade over two rewarded video providers, Google Mobile Ads and Unity Ads. Load listeners
 * are added to or removed from whichever provider instance exists, and a reward video is shown
 * from Google when it is ready, otherwise from Unity.
 */
using UnityEngine;

public class WatchAds : MonoBehaviour {
	public static void AddEventOnLoadedVideoBasedReward(System.Action onLoaded) {
		// Each provider is checked separately, so a listener added before a provider exists is not
		// attached to it.
		if (GoogleMobileAdsScript.Instance) {
            GoogleMobileAdsScript.Instance.onLoadedVideo += onLoaded;
        }
        if (Ads.AdsUnity.Instance) {
            Ads.AdsUnity.Instance.onLoadedVideo += onLoaded;
        }
	}
    public static void RemoveEventOnLoadedVideoBasedReward(System.Action onLoaded) {
        if (GoogleMobileAdsScript.Instance) {
            GoogleMobileAdsScript.Instance.onLoadedVideo -= onLoaded;
        }
        if (Ads.AdsUnity.Instance) {
            Ads.AdsUnity.Instance.onLoadedVideo -= onLoaded;
        }
    }

    public static bool IsLoadedVideoReward() {
        return IsLoadedVideoGoogle() || IsLoadedVideoUnity();
    }

    public static bool IsLoadedVideoGoogle() {
        return GoogleMobileAdsScript.Instance != null && GoogleMobileAdsScript.Instance.IsLoadedVideo();
    }
    public static bool IsLoadedVideoUnity() {
        return Ads.AdsUnity.Instance && Ads.AdsUnity.Instance.IsReady();
    }

    public static bool ShowVideoGoogle(System.Action onComplete) {
        if (IsLoadedVideoGoogle()) {
            GoogleMobileAdsScript.Instance.ShowRewardBasedVideo(onComplete);
            return true;
        }
        return false;
    }
    public static void ShowVideoUnity(System.Action onComplete) {
        if (IsLoadedVideoUnity()) {
            Ads.AdsUnity.Instance.ShowVideoUnity(onComplete);
        }
    }

    public static void WatchRewardVideo(System.Action onComplete) {
        if (IsLoadedVideoReward()) {
            // Google is tried first; Unity is used only when Google reports nothing loaded, and
            // nothing happens if neither is ready.
            if (!ShowVideoGoogle(onComplete)) {
                ShowVideoUnity(onComplete);
            }
        }
    }
}
