/*
 * Replaces a button's click handlers with a single new listener, and does nothing when the button
 * reference is null.
 */
using UnityEngine.Events;
using UnityEngine.UI;

namespace Minovo.Core.Extensions.Unity
{
    public static class ButtonExtensions
    {
        public static void ReplaceOnClick(this Button button, UnityAction call)
        {
            if (button != null)
            {
                // RemoveAllListeners clears only listeners added from script; listeners set in the
                // Inspector remain.
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(call);
            }
        }
    }
}
