/*
 * Content for the processing popup, created through PopupFactory's reflective parameterless Create
 * lookup. Create instantiates the ProcessingContent_P prefab and returns its controller, adding
 * the component when the prefab lacks one.
 */
using SOLVEDEX;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class ProcessingPopupContentController : GenericPopupContentController
    {
        public static ProcessingPopupContentController Create()
        {
            GameObject contentGO = GameObject.Instantiate(Resources.Load<GameObject>("ProcessingContent_P"));

            var content = contentGO.GetComponent<ProcessingPopupContentController>();
            if (content == null)
                content = contentGO.gameObject.AddComponent<ProcessingPopupContentController>();

            return content;
        }
    }
}
