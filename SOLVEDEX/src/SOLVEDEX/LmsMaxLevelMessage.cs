namespace SOLVEDEX
{
    using Minovo.Core.Extensions.Unity;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;

    /// <summary>
    /// "Max level reached" note shown on the end game podium, with a button to try another character.
    /// </summary>
    public class LmsMaxLevelMessage : MonoBehaviour
    {
        [SerializeField]
        private Button _button;

        public void InitButtonAction(UnityAction action)
        {
            _button.ReplaceOnClick(action);
        }
    }
}
