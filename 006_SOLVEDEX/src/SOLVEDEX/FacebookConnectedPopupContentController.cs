using UnityEngine;

namespace SOLVEDEX
{
    public class FacebookConnectedPopupContentController : GenericPopupContentController
    {
        public static FacebookConnectedPopupContentController Create()
        {
            var instantiatedPopupView = GameObject.Instantiate(Resources.Load<GameObject>("FacebookConnectedPopupContent_P"));
            return instantiatedPopupView.GetComponent<FacebookConnectedPopupContentController>() ?? instantiatedPopupView.gameObject.AddComponent<FacebookConnectedPopupContentController>();
        }
    }
}
