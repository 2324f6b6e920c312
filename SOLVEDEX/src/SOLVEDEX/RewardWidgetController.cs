/*
 * Reward panel inside a promotion popup. SetupReward looks up the promotion's RewardAction and,
 * when one exists, shows itself and labels its accept button. It then displays the reward amount
 * with a coin or gem sprite. Awake wires the accept button to the callback passed to SetupReward
 * and fills the currency-to-sprite map that the icon lookup reads.
 */
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using SOLVEDEX;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class RewardWidgetController : MonoBehaviour
    {
        [SerializeField]
        TextMeshProUGUI _currencyValue;

        [SerializeField]
        Image _currencyType;

        [SerializeField]
        Sprite _coinTexture;

        [SerializeField]
        Sprite _gemsTexture;

        [SerializeField]
        Button _acceptButton;

        Action _onAccept;
        AppController _appController;
        /// <summary>
        /// Keys are "regular" for the coin sprite and "premium" for the gem sprite, filled in
        /// Awake.
        /// </summary>
        readonly Dictionary<string, Sprite> _currencyTextures = new Dictionary<string, Sprite>();

        public bool SetupReward(AppController appController, PBConfig.PromotionConfig config, Action onAccept)
        {
            _appController = appController;
            var rewardAction = _appController.PromotionManager.GetAction<RewardAction>(config);

            if (rewardAction == null)
            {
                // false tells PromotionPopupController to show its own plain accept button
                // instead.
                return false;
            }

            // If this is the first activation, SetActive(true) runs Awake now, so the sprite map
            // is filled before TryToSetCurrency reads it.
            gameObject.SetActive(true);
            _onAccept = onAccept;
            var text = _acceptButton.GetComponentInChildren<LocalizedTextPro>();
            SetId(text, "BUTTON_OK");
            // Both currencies are written in turn into the same text and image. With premium 5 and
            // regular 200, regular is written last, so 200 with the coin sprite is what shows.
            TryToSetCurrency(rewardAction, "premium");
            TryToSetCurrency(rewardAction, "regular");
            return true;
        }

        protected virtual void OnAccept()
        {
            // The sound check is skipped if SetupReward has not yet stored the controller.
            if (_appController != null)
            {
                if (!_appController.PopupManager.IsStackOverlapping || _appController.AppSettings.PlayButtonSoundWhilePopupOverlapping)
                {
                    GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
                }
            }

            _onAccept?.SafeInvoke();
        }

        void TryToSetCurrency(RewardAction action, string currency)
        {
            if (action.GetRewardData().ContainsKey(currency))
            {
                _currencyValue.text = action.GetRewardData()[currency];
                _currencyType.sprite = GetCurrnecyTexture(currency);
            }
        }

        /// <summary>
        /// An unknown currency name logs a message and leaves the sprite null.
        /// </summary>
        Sprite GetCurrnecyTexture(string currencyValue)
        {
            if (_currencyTextures.ContainsKey(currencyValue))
            {
                return _currencyTextures[currencyValue];
            }

            Debug.Log($"No such currencty texture as {currencyValue}");
            return null;
        }

        void SetId(LocalizedTextPro text, string id)
        {
            if (text != null)
            {
                text.SetTextId(id);
            }
        }

        void Awake()
        {
            _acceptButton.onClick.AddListener(OnAccept);

            _currencyTextures.Add("regular", _coinTexture);
            _currencyTextures.Add("premium", _gemsTexture);
        }
    }
}
