/*
 * Draws a percentage bonus badge. Awake caches this object's Image and adds two Shadow components
 * to the text, one offset up and one down, to form an outline. Setup must follow Awake. It picks
 * the sprite, text colour and both shadow colours from the Inspector list using the reward's
 * index, then writes the percent text.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class SocialPercentageRewardImage : MonoBehaviour
    {
        [Serializable]
        public class RewardVisualProps
        {
            public Sprite image;
            public Color textColor;
            public Color outlineColor1;
            public Color outlineColor2;
        }

        [SerializeField] private TextMeshProUGUI _percentText;
        private Shadow _shadow1;
        private Shadow _shadow2;
        private Image _image;

        [SerializeField] private List<RewardVisualProps> _percentageRewardVisuals = new List<RewardVisualProps>();

        private void Awake()
        {
            _image = GetComponent<Image>();

            _shadow1 = _percentText.gameObject.AddComponent<Shadow>();
            _shadow1.effectDistance = new Vector2(0, 1.81f);

            _shadow2 = _percentText.gameObject.AddComponent<Shadow>();
            _shadow2.effectDistance = new Vector2(0f, -2.39f);
        }

        public void Setup(SocialPercentageReward reward)
        {
            // Example: with 3 visuals, reward Index 4 uses entry 1. The list must not be empty, or
            // the modulo divides by zero.
            var visualIndex = reward.Index % _percentageRewardVisuals.Count;
            var rewardVisual = _percentageRewardVisuals[visualIndex];

            _image.sprite = rewardVisual.image;

            _percentText.color = rewardVisual.textColor;
            _shadow1.effectColor = rewardVisual.outlineColor1;
            _shadow2.effectColor = rewardVisual.outlineColor2;

            // A Percent of 15 is shown as "+15%".
            _percentText.text = string.Format("+{0}%", reward.Percent);
        }
    }
}
