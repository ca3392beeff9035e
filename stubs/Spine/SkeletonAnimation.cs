// Stands in for spine-unity's components: Spine.Unity.SkeletonDataAsset, SkeletonRenderer and SkeletonAnimation.
using System;
using UnityEngine;

namespace Spine.Unity
{
    /// <summary>Holds a skeleton's data; the start program fills it through GetSkeletonData(true).AddAnimation(...).</summary>
    public class SkeletonDataAsset : ScriptableObject
    {
        [NonSerialized] private SkeletonData skeletonData;

        public SkeletonData GetSkeletonData(bool quiet)
        {
            if (skeletonData == null) skeletonData = new SkeletonData();
            return skeletonData;
        }
    }

    public class SkeletonRenderer : MonoBehaviour
    {
        /// <summary>Set by the scene (the start program); a copy made by Instantiate shares it.</summary>
        public SkeletonDataAsset skeletonDataAsset;

        [NonSerialized] private Skeleton skeleton;
        /// <summary>The component the runtime objects were made for, so a copy makes its own.</summary>
        [NonSerialized] private object initializedFor;

        public Skeleton Skeleton
        {
            get
            {
                Initialize();
                return skeleton;
            }
        }

        /// <summary>Makes the skeleton (and state) on first use, as the real component does in Awake.</summary>
        protected void Initialize()
        {
            if (ReferenceEquals(initializedFor, this)) return;
            initializedFor = this;
            SkeletonData data = skeletonDataAsset != null ? skeletonDataAsset.GetSkeletonData(false) : new SkeletonData();
            skeleton = new Skeleton(data);
            OnInitialize(data);
        }

        protected virtual void OnInitialize(SkeletonData data)
        {
        }
    }

    public class SkeletonAnimation : SkeletonRenderer
    {
        [NonSerialized] private Spine.AnimationState state;

        public Spine.AnimationState AnimationState
        {
            get
            {
                Initialize();
                return state;
            }
        }

        protected override void OnInitialize(SkeletonData data)
        {
            state = new Spine.AnimationState(data);
        }

        /// <summary>Advances the animation by the frame's scaled time and raises its events.</summary>
        private void Update()
        {
            Initialize();
            state.Update(Time.deltaTime);
            state.Apply(Skeleton);
        }
    }
}
