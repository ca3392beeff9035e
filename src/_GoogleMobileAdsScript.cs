/*
 * Wraps the Google Mobile Ads rewarded video as a singleton that persists across scenes. Start
 * initializes the SDK with the Android app id, registers the ad event handlers and requests the
 * first ad; closing an ad requests the next. A video counts as available only when the SDK has one
 * loaded and a 120 second timer has run out since start or since the last close. The timer
 * expiring, a load and a close all fire onLoadedVideo. The callback passed to ShowRewardBasedVideo
 * runs when the reward event arrives.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
  /// <summary>
  /// The type argument is accepted and not stored.
  /// </summary>
  public MonoPInvokeCallbackAttribute(Type type) {}
}

public class GoogleMobileAdsScript : MonoBehaviour {
	[Header("Settings ANDROID")]
	[Space(10)]
	[SerializeField]
	string appId_Android;
	[Space(5)]
	[SerializeField]
	string rewardVideoID_Android;
    
    private RewardBasedVideoAd rewardBasedVideo;
    public System.Action onLoadedVideo { get; set; }
    public static GoogleMobileAdsScript Instance;
	void Awake () {
		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad (this);
		} else {
			Destroy (this.gameObject);
		}
	}

    public System.Action onRewardedVideo { get; set; }
    void Start () {
		Init();
	}
    /// <summary>
    /// Seconds to wait, in scaled time, before ads are reported available; t counts up, and isTMax
    /// marks that the wait is over.
    /// </summary>
    float tMax = 120;
    float t;
    bool isTMax;
    
    void Update () {
		if (!isTMax) {
			if (t < tMax) {
                t += Time.deltaTime;
            }
            else {
                // Fires once per wait and then stops counting until a close resets isTMax.
                t = 0;
                isTMax = true;
                if (onLoadedVideo != null) {
                    onLoadedVideo();
                }
            }
		}
	}
    void Init () {
        string appId = appId_Android;
        print("Init " + appId);
        // Initialize the Google Mobile Ads SDK.
        MobileAds.Initialize(appId);

        // Get singleton reward based video ad reference.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        // RewardBasedVideoAd is a singleton, so handlers should only be registered once.
        this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;
        // This second failed-to-load handler runs alongside the one above, so a load failure
        // prints two messages.
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoOnFailedToLoad;

        RequestRewardBasedVideo();
    }
    void RequestRewardBasedVideo() {
        // Create an empty ad request.
        AdRequest requestVideo = new AdRequest.Builder().Build();

        this.rewardBasedVideo.LoadAd(requestVideo, rewardVideoID_Android);
    }
    public bool IsLoadedVideo() {
		// Both the wait and a loaded ad are required, so a loaded ad stays unreported for up to
		// 120 seconds after start or after the previous close.
		return isTMax && rewardBasedVideo.IsLoaded();
	}
    public void ShowRewardBasedVideo(System.Action onRewardedVideo) {
        if (rewardBasedVideo.IsLoaded()) {
            // The callback is kept only when an ad is shown, replacing any earlier one, and is run
            // later by the rewarded handler.
            this.onRewardedVideo = onRewardedVideo;
            rewardBasedVideo.Show();
        }
    }
    void HandleRewardBasedVideoOnFailedToLoad(object sender, AdFailedToLoadEventArgs e) {
        print("HandleRewardBasedVideoOnFailedToLoad event received " + e.Message);
    }
    void HandleRewardBasedVideoLoaded(object sender, EventArgs args) {
        if (onLoadedVideo != null) {
            onLoadedVideo();
        }
        print("HandleRewardBasedVideoLoaded event received");
    }

    void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
        print("HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
    }

    void HandleRewardBasedVideoOpened(object sender, EventArgs args) { 
        print("HandleRewardBasedVideoOpened event received");
    }

    void HandleRewardBasedVideoStarted(object sender, EventArgs args) {
        print("HandleRewardBasedVideoStarted event received");
    }

    void HandleRewardBasedVideoClosed(object sender, EventArgs args) {
        print("HandleRewardBasedVideoClosed event received");
        // Restarts the wait, so listeners notified here see IsLoadedVideo false until the timer
        // ends again.
        isTMax = false;
        if (onLoadedVideo != null) {
            onLoadedVideo();
        }
        RequestRewardBasedVideo();
    }

    void HandleRewardBasedVideoRewarded(object sender, Reward args) {
        string type = args.Type;
        double amount = args.Amount;
        print("HandleRewardBasedVideoRewarded event received for " + amount.ToString() + " " + type);
        CustomAnalytics.LogWatchVideoReward("Video google");
        if (onRewardedVideo != null) {
            onRewardedVideo();
        }
    }

    void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args) {
        print("HandleRewardBasedVideoLeftApplication event received");
    }
}
