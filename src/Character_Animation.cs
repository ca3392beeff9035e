/*
 * Plays a unit's Spine animations on track 0. CallAnimation leaves an animation that is already
 * playing alone unless forced; ForceAnimation always restarts it.
 */
using Spine.Unity;
using UnityEngine;

public class Character_Animation : MonoBehaviour
{
    [SerializeField] private SkeletonAnimation skeletonAnimation;

    /// <summary>
    /// The skeleton's tint.
    /// </summary>
    public Color mainColor
    {
        set
        {
            var skeleton = skeletonAnimation.Skeleton;
            skeleton.R = value.r;
            skeleton.G = value.g;
            skeleton.B = value.b;
            skeleton.A = value.a;
        }
    }

    /// <summary>
    /// The animation playing on track 0, or null.
    /// </summary>
    public string currentAnimation => skeletonAnimation.AnimationState.GetCurrent(0)?.Animation.Name;

    public void CallAnimation(string animationName, bool loop, float timeScale = 1, bool force = false)
    {
        var current = skeletonAnimation.AnimationState.GetCurrent(0);
        // The same name and loop flag count as already playing, so only the speed changes;
        // Army_Movement calling the run clip every frame with ratioSpeed keeps it running instead
        // of restarting it at frame 0.
        if (!force && current != null && current.Animation.Name == animationName && current.Loop == loop)
        {
            current.TimeScale = timeScale;
            return;
        }
        // SetAnimation replaces track 0 at once and drops anything queued by AddAnimation.
        skeletonAnimation.AnimationState.SetAnimation(0, animationName, loop).TimeScale = timeScale;
    }

    public void ForceAnimation(string animationName, bool loop, float timeScale = 1)
    {
        // Force skips the already-playing check, so the clip starts over from its first frame.
        CallAnimation(animationName, loop, timeScale, true);
    }

    /// <summary>
    /// Queued to start when the current animation ends.
    /// </summary>
    public void AddAnimation(string animationName, bool loop, float timeScale = 1)
    {
        // Delay 0 starts it when the current entry ends; on an empty track it plays at once.
        skeletonAnimation.AnimationState.AddAnimation(0, animationName, loop, 0).TimeScale = timeScale;
    }

    public void ClearAnimation()
    {
        skeletonAnimation.AnimationState.ClearTracks();
    }

    public float GetDuration(string animationName)
    {
        // FindAnimation gives null for a name missing from the skeleton data, so the Duration read
        // then throws.
        return skeletonAnimation.Skeleton.Data.FindAnimation(animationName).Duration;
    }

    public void SetSlotColor(string slotName, Color color)
    {
        var slot = skeletonAnimation.Skeleton.FindSlot(slotName);
        slot.R = color.r;
        slot.G = color.g;
        slot.B = color.b;
        slot.A = color.a;
    }

    public void SetSkin(string skinName)
    {
        skeletonAnimation.Skeleton.SetSkin(skinName);
    }

    public void AddEvent(Spine.AnimationState.TrackEntryEventDelegate onEvent)
    {
        // Handlers are added with += and never removed here, so each call adds one more
        // subscription.
        skeletonAnimation.AnimationState.Event += onEvent;
    }

    public void AddEventComplete(Spine.AnimationState.TrackEntryDelegate onComplete)
    {
        // Complete also fires at the end of each loop of a looping animation.
        skeletonAnimation.AnimationState.Complete += onComplete;
    }

    public void AddEventStart(Spine.AnimationState.TrackEntryDelegate onStart)
    {
        skeletonAnimation.AnimationState.Start += onStart;
    }
}
