using TMPro;
using UnityEngine;

namespace SOLVEDEX
{
    /// <summary>
    /// The button row of a generic popup (single, dual or pay button).
    /// </summary>
    public interface IPopupButtonController
    {
        void setFont(TMP_FontAsset font);
        void SetButtonImage(Sprite newButtonSprite);
        void Hide();
        void Show();
    }
}
