/*
 * Base for UI panels that show or hide their own GameObject together with a configured list of
 * others; IsShown reflects only this object's own active flag, and subclasses supply Init.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MinoVo.UI
{
    public abstract class UiPanelBase : MonoBehaviour, IShowHide, IAppControllerInitable
    {
        [SerializeField]
        private List<GameObject> _otherObjectsToShowHide = new List<GameObject>();

        public bool IsShown => this.gameObject.activeSelf;

        public void Show(bool show)
        {
            this.gameObject.SetActive(show);

            foreach (var otherObject in _otherObjectsToShowHide)
            {
                otherObject.SetActive(show);
            }
        }

        public abstract void Init(IAppController appController);
    }
}
