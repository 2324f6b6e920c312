/*
 * Instantiates the bots popup prefab from Resources and returns its controller. If the prefab has
 * no such component, one is added to the new instance, so a loaded prefab never gives null.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

namespace SOLVEDEX
{
    public class BotsPopupContentController : GenericPopupContentController
    {
        public static BotsPopupContentController Create()
        {
            var instantiatedPopupView = GameObject.Instantiate(Resources.Load<GameObject>("BotsPopupContent_P"));
            var controller = instantiatedPopupView.GetComponent<BotsPopupContentController>();
            return controller != null ? controller : instantiatedPopupView.gameObject.AddComponent<BotsPopupContentController>();
        }
    }
}
