// Stand-in for UnityEngine.EventSystems.UIBehaviour (Unity engine, not available off-device): the
// base of UI components. It declares the engine messages as protected virtuals so UI subclasses
// override them; the engine stand-in calls them by name like any MonoBehaviour message.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }

        public virtual bool IsActive() { return isActiveAndEnabled; }
    }
}
