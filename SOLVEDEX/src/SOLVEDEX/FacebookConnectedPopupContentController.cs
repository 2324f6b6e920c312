/*
 * Instantiates the Facebook-connected popup prefab from Resources and returns its controller. If
 * the prefab has no such component, one is added to the new instance, so a loaded prefab never
 * gives null.
 */
using UnityEngine;

namespace SOLVEDEX
{
    public class FacebookConnectedPopupContentController : GenericPopupContentController
    {
        public static FacebookConnectedPopupContentController Create()
        {
            var instantiatedPopupView = GameObject.Instantiate(Resources.Load<GameObject>("FacebookConnectedPopupContent_P"));
            var controller = instantiatedPopupView.GetComponent<FacebookConnectedPopupContentController>();
            return controller != null ? controller : instantiatedPopupView.gameObject.AddComponent<FacebookConnectedPopupContentController>();
        }
    }
}
