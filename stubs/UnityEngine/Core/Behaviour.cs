// Stand-in for UnityEngine.Behaviour (Unity engine, not available off-device): a component that can be
// enabled or disabled; on a MonoBehaviour that is awake, switching it sends OnEnable/OnDisable; an
// Animator switched on plays its default clip's events.
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (this is MonoBehaviour mb && mb.awoken && Engine.IsLive(go))
                    Messages.Send(mb, value ? "OnEnable" : "OnDisable");
                if (value && this is Animator animator) animator.OnEnabled();
            }
        }

        public bool isActiveAndEnabled { get { return enabledFlag && go != null && go.activeInHierarchy; } }
    }
}
