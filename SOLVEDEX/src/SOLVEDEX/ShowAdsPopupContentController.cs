/*
 * Popup content created from a Resources prefab. Init stores the app controller and finds the
 * enclosing GenericPopupController among its parents, so it has to run after the content is placed
 * under a popup.
 */
using TMPro;
using UnityEngine;

namespace SOLVEDEX
{
    public class ShowAdsPopupContentController : GenericPopupContentController
    {
        private AppController _app;
        private GenericPopupController _popup;

        [SerializeField] private TextMeshProUGUI _nextFreerollText;

        public static ShowAdsPopupContentController Create()
        {
            GameObject gm = Instantiate(Resources.Load<GameObject>("ShowAdsPopupContent_P"));
            return gm.GetComponent<ShowAdsPopupContentController>();
        }

        public void Init(AppController appController)
        {
            _app = appController;
            _popup = GetComponentInParent<GenericPopupController>();
        }

        public void ShowAds()
        {
        }
    }
}
