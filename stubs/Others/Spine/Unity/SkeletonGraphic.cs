// Stand-in for spine-unity's Spine.Unity.SkeletonGraphic (Spine Runtimes, not on NuGet): the UI
// component owning a Skeleton and AnimationState made from its SkeletonDataAsset on Awake or first
// use; the state advances each frame by Time.deltaTime. Nothing is drawn: mainTexture is a blank
// placeholder texture (no size).
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
    public class SkeletonGraphic : MaskableGraphic
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName;

        private Skeleton _skeleton;
        private AnimationState _state;
        private Texture2D _texture;

        public Skeleton Skeleton
        {
            get
            {
                Initialize(false);
                return _skeleton;
            }
            set { _skeleton = value; }
        }

        public SkeletonData SkeletonData
        {
            get { return Skeleton == null ? null : _skeleton.data; }
        }

        public AnimationState AnimationState
        {
            get
            {
                Initialize(false);
                return _state;
            }
        }

        public Texture mainTexture
        {
            get { return _texture ?? (_texture = new Texture2D()); }
        }

        protected override void Awake()
        {
            base.Awake();
            Initialize(false);
        }

        public virtual void Update()
        {
            if (_state != null) _state.Update(Time.deltaTime);
        }

        public void Initialize(bool overwrite)
        {
            if (_skeleton != null && !overwrite) return;
            _skeleton = new Skeleton(SkeletonDataAsset.DataOf(skeletonDataAsset, this));
            if (!string.IsNullOrEmpty(initialSkinName) && initialSkinName != "default")
            {
                _skeleton.skin = _skeleton.data.FindSkin(initialSkinName);
                _skeleton.SetToSetupPose();
            }
            _state = new AnimationState(_skeleton.data);
        }
    }
}
