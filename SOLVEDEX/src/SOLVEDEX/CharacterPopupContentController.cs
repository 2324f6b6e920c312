/*
 * Instantiates the character popup prefab from Resources and returns its controller, which is null
 * if the prefab lacks one. setObject places a given object under characterAnchor.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

namespace SOLVEDEX
{
    public class CharacterPopupContentController : GenericPopupContentController
    {
        public Transform characterAnchor;

        public static CharacterPopupContentController Create()
        {
            var instantiatedPopupView = GameObject.Instantiate(Resources.Load<GameObject>("CharacterPopupContent_P"));
            return instantiatedPopupView.GetComponent<CharacterPopupContentController>();
        }

        public void setObject(GameObject go)
        {
            // Passing false keeps the object's local position, rotation and scale instead of its
            // world ones.
            go.transform.SetParent(characterAnchor, false);
        }
    }
}
