// Stand-in for spine-unity: SkeletonDataAsset and SkeletonGraphic (the skeleton is animated, not drawn).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
    /// <summary>
    /// The Spine data asset of a skeleton. No Spine art exists here, so an asset is a blank placeholder (made by the
    /// asset loading by reflection) whose SkeletonData has any animation asked for, 1 second long, unless it is
    /// given data with InitializeWithData.
    /// </summary>
    public class SkeletonDataAsset : ScriptableObject
    {
        /// <summary>The skeleton's Spine JSON export, when its bundle holds one (a subset is read: size, bones, animation events).</summary>
        public TextAsset skeletonJSON;
        [NonSerialized] SkeletonData skeletonData;
        [NonSerialized] AnimationStateData stateData;

        public SkeletonData GetSkeletonData(bool quiet)
        {
            if (skeletonData == null) InitializeWithData(skeletonJSON != null ? SkeletonJson.Read(name, skeletonJSON.text) : new SkeletonData { Name = name, placeholder = true });
            return skeletonData;
        }

        public AnimationStateData GetAnimationStateData()
        {
            GetSkeletonData(true);
            return stateData;
        }

        public void InitializeWithData(SkeletonData sd)
        {
            skeletonData = sd;
            stateData = new AnimationStateData(sd);
        }
    }

    /// <summary>A skeleton shown as UI: builds its Skeleton and AnimationState from its asset, advances the animation each frame.</summary>
    public class SkeletonGraphic : MaskableGraphic
    {
        public SkeletonDataAsset skeletonDataAsset;
        /// <summary>Played on track 0 by Initialize, if set.</summary>
        public string startingAnimation;
        public bool startingLoop;
        public float timeScale = 1f;

        [NonSerialized] Skeleton skeleton;
        [NonSerialized] AnimationState state;

        public bool IsValid { get { return skeleton != null; } }
        public Skeleton Skeleton { get { Initialize(false); return skeleton; } }
        public SkeletonData SkeletonData { get { Initialize(false); return skeleton == null ? null : skeleton.Data; } }
        public AnimationState AnimationState { get { Initialize(false); return state; } }

        protected override void Awake()
        {
            base.Awake();
            if (!IsValid) Initialize(false);
        }

        public virtual void Update()
        {
            if (!IsValid) return;
            state.Update(Time.deltaTime * timeScale);
        }

        /// <summary>Builds the skeleton and animation state from skeletonDataAsset; overwrite rebuilds a valid one.</summary>
        public void Initialize(bool overwrite)
        {
            if (IsValid && !overwrite) return;
            if (skeletonDataAsset == null) return;
            SkeletonData data = skeletonDataAsset.GetSkeletonData(false);
            if (data == null) return;
            state = new AnimationState(skeletonDataAsset.GetAnimationStateData());
            skeleton = new Skeleton(data);
            if (!string.IsNullOrEmpty(startingAnimation))
            {
                Animation start = data.FindAnimation(startingAnimation);
                if (start != null) state.SetAnimation(0, start, startingLoop);
            }
        }
    }
}
