/*
 * Body part of a generic popup. It is built from the "GenericPopupContent_P" resource prefab and
 * shows one localized text. It also exposes an anchor where button controllers can be placed.
 */
using UnityEngine;

namespace SOLVEDEX
{
    /// <summary>
    /// GenericPopup Content
    /// </summary>
    public class GenericPopupContentController : MonoBehaviour
    {
        protected AppController AppController;


        [SerializeField]
        private LocalizedTextPro contentText;


        /// <summary>
        /// Loads and instantiates the prefab with no parent. The caller is expected to attach the
        /// result, for example through GenericPopupController.setContentHolder.
        /// </summary>
        public static GenericPopupContentController Create(AppController appController)
        {
            GameObject prefab = Resources.Load<GameObject>("GenericPopupContent_P");
            GenericPopupContentController instance = (Instantiate(prefab) as GameObject).GetComponent<GenericPopupContentController>();
            return instance;
        }

        public void setContentText(string text, params object[] args)
        {
            // An empty string is written straight to the text component, bypassing localization,
            // so the content can be cleared.
            if (text == "")
            {
                if (contentText != null)
                    contentText.Text.text = text;

                return;
            }


            // Null is not empty, so it reaches this check. Both null text and a missing
            // contentText are logged and otherwise ignored.
            if (text == null)
            {
                Debug.LogError(string.Format("reference didn't set: [LocalizedText.contentText] in {0} of {1} game object", GetType().Name, gameObject.name));
                return;
            }

            if (contentText == null)
            {
                Debug.LogError("Missin content !!! " + this.name);
                return;
            }

            contentText.SetTextId(text, args);
        }

        public Transform buttonsAnchor;
    }
}
