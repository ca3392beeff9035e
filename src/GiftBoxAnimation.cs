/*
 * Plays the chest animations on Spine track 0. noAds plays only the open animation. hasAds queues
 * the ad open animation and then a looping ad idle. adsClose replaces whatever is running with the
 * close animation.
 */
using Spine.Unity;
using UnityEngine;

public class GiftBoxAnimation : MonoBehaviour
{
    [SerializeField]
    private SkeletonAnimation skeletonAnimation;

    [SpineAnimation]
    [SerializeField]
    private string stateOpen;
    [SpineAnimation]
    [SerializeField]
    private string stateOpenAds;
    [SpineAnimation]
    [SerializeField]
    private string stateIdleAds;
    [SpineAnimation]
    [SerializeField]
    private string stateCloseAds;

    public enum EventGiftBox
    {
        noAds, hasAds, adsClose
    }
    public void ForceEvent(EventGiftBox eventGiftBox)
    {
        if (eventGiftBox != EventGiftBox.adsClose)
        {
            skeletonAnimation.AnimationState.SetAnimation(0, stateOpen, false);
            if (eventGiftBox == EventGiftBox.hasAds)
            {
                // Each AddAnimation delay is the previous animation's duration, so the three
                // animations play end to end.
                skeletonAnimation.AnimationState.AddAnimation(0, stateOpenAds, false, GetDuration(stateOpen));
                skeletonAnimation.AnimationState.AddAnimation(0, stateIdleAds, true, GetDuration(stateOpenAds));
            }
        }
        else
        {
            skeletonAnimation.AnimationState.SetAnimation(0, stateCloseAds, false);
        }
    }

    public float GetDuration(string animationName)
    {
        return skeletonAnimation.Skeleton.Data.FindAnimation(animationName).Duration;
    }
}
