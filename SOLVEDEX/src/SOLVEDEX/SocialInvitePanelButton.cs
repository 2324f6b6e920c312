/*
 * Wraps a share button: it exposes the required Button, fetched lazily, and shows or hides a child
 * named Indicator.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    [RequireComponent(typeof(Button))]
    public class SocialInvitePanelButton : MonoBehaviour
    {
        private Button _button;
        private Image _indicatorImage;

        public Button Button { get { return _button ?? (_button = GetComponent<Button>()); } }

        private void Awake()
        {
            _indicatorImage = transform.Find("Indicator").GetComponent<Image>();
        }

        /// <summary>
        /// Only the Indicator's visibility changes, not interactability. Awake must run first.
        /// </summary>
        public void SetEnabled(bool value)
        {
            _indicatorImage.gameObject.SetActive(value);
        }
    }
}
