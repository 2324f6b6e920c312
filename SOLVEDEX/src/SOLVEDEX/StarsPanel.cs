/*
 * Shows a character's grade as a star prefab with a completion bar and a percentage. Setup hides
 * the panel for a null character, otherwise loads the prefab mapped from the grade, replaces any
 * previous star panel and pushes Completion into its ProgressBar and text. Clear destroys the
 * current star panel.
 */
using System.Collections.Generic;
using System.Globalization;
using TMPro;
using UnityEngine;

namespace SOLVEDEX
{
    public class StarsPanel : MonoBehaviour
    {
        private GameObject _starPanelGo;
        private TextMeshProUGUI _percentNumberText;
        private TextMeshProUGUI _percentText;
        private ProgressBar _progressBar;

        public StarsPanel()
        {
        }

        /// <summary>
        /// Only these three grades have prefabs. Any other grade logs an error and leaves any
        /// earlier star panel in place.
        /// </summary>
        private static readonly Dictionary<CharacterGrade, string> GradeToPrefabMap = new Dictionary<CharacterGrade, string>
        {
            { CharacterGrade.Common, "StarPanels/OneStar" },
            { CharacterGrade.Rare, "StarPanels/TwoStars" },
            { CharacterGrade.Legendary, "StarPanels/ThreeStars" },
        };

        public void Setup(Character character)
        {
            if (character == null)
            {
                gameObject.SetActive(false);
                return;
            }

            gameObject.SetActive(true);

            string prefabName;
            if (GradeToPrefabMap.TryGetValue(character.Grade, out prefabName))
            {
                if (_starPanelGo != null)
                {
                    Destroy(_starPanelGo);
                }

                _starPanelGo = Instantiate(Resources.Load<GameObject>(prefabName));
                _starPanelGo.transform.SetParent(transform, worldPositionStays: false);
                // The prefab must contain children named PercentNumberText and PercentText, and a
                // ProgressBar on its root.
                _percentNumberText = _starPanelGo.transform.Find("PercentNumberText").GetComponent<TextMeshProUGUI>();
                _percentText = _starPanelGo.transform.Find("PercentText").GetComponent<TextMeshProUGUI>();
                _progressBar = _starPanelGo.GetComponent<ProgressBar>();

                float completion = character.Completion;
                _progressBar.Percent = completion;
                // The number is floored, so a completion of 0.456 shows 45, and the invariant
                // culture keeps the digits free of locale formatting.
                _percentNumberText.text = Mathf.FloorToInt(completion * 100).ToString(CultureInfo.InvariantCulture);

                // The bar is always shown, but the percentage texts appear only for characters
                // available to play.
                bool enabled = character.IsAvailableToPlay;
                _percentNumberText.enabled = enabled;
                _percentText.enabled = enabled;
            }
            else
            {
                Debug.LogErrorFormat("Prefab not found for {0} grade", character.Grade);
            }
        }

        public void Clear()
        {
            if (_starPanelGo == null)
            {
                return;
            }

            Destroy(_starPanelGo);
            _starPanelGo = null;
        }
    }
}
