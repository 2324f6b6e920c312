/*
 * Drives show/hide through an Animator bool named Show and tracks a four-state visibility value.
 * The value settles to Visible or Hidden once the serialized anim flags report the transition is
 * done, or at once when called with immediately.
 */
using UnityEngine;

namespace SOLVEDEX
{
    public class AnimatorShowable : MonoBehaviour, IAnimatedShowable
    {
        /// <summary>
        /// These flags are never written in this class. Update only reads them to finish a pending
        /// transition.
        /// </summary>
        [HideInInspector, SerializeField] private bool animIsVisible;
        [HideInInspector, SerializeField] private bool animIsHidden;

        private Animator animator;

        private int showHash;
        private int hiddenHash;
        private int visibleHash;

        private VisibilityState visibility;

        private bool initialized;
        
        /// <summary>
        /// Init runs lazily from Show and Hide, so calls made before this component's lifecycle
        /// methods still find the Animator. Visibility starts as Hidden.
        /// </summary>
        private void Init()
        {
            if (initialized)
            {
                return;
            }
            
            animator = GetComponent<Animator>();
            showHash = Animator.StringToHash("Show");
            hiddenHash = Animator.StringToHash("Hidden");
            visibleHash = Animator.StringToHash("Visible");
            visibility = VisibilityState.Hidden;
            initialized = true;
        }
        
        public VisibilityState GetVisibility()
        {
            return visibility;
        }

        public void Hide(bool immediately = false)
        {
            Init();
            animator.SetBool(showHash, false);
            
            if (immediately)
            {
                animator.Play(hiddenHash);
                // Update(0) applies the jumped-to state's pose in the same frame instead of on the
                // next Animator tick.
                animator.Update(0f);
                visibility = VisibilityState.Hidden;
            }
            else
            {
                visibility = VisibilityState.TurningHidden;
            }
        }

        public void Show(bool immediately = false)
        {
            Init();
            animator.SetBool(showHash, true);
            
            if (immediately)
            {
                animator.Play(visibleHash);
                animator.Update(0f);
                visibility = VisibilityState.Visible;
            }
            else
            {
                visibility = VisibilityState.TurningVisible;
            }
        }

        private void Update()
        {
            if (visibility == VisibilityState.TurningVisible)
            {
                if (animIsVisible)
                {
                    visibility = VisibilityState.Visible;
                }
            }
            else if (visibility == VisibilityState.TurningHidden)
            {
                if (animIsHidden)
                {
                    visibility = VisibilityState.Hidden;
                }
            }
        }
    }
}
