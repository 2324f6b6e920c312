/*
 * Shows social rewards earned by inviting friends: one selected reward in detail, arrows to step
 * between rewards, and a progress bar with one prize button per reward. Awake wires the arrows.
 * Init stores the app's services, selects the next reward for the current friend count, draws it
 * and builds the bar. The selected index is the shared state that the arrows, ShowReward and
 * RefreshShownReward read and change. After the bar is built, a coroutine animates its filler up
 * to the last achieved prize.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using MinoVo;
using MinoVo.Social;
using Minovo.Core.Extensions.Unity;

namespace SOLVEDEX
{
    public class SocialScreenRewardPanel : MonoBehaviour, IAppControllerInitable
    {
        [Header("Buttons")] [SerializeField] private Button _leftButton;
        [SerializeField] private Button _rightButton;

        [Header("Reward Images")] [SerializeField]
        private CharacterImage _characterRewardImage;
        [SerializeField]
        private SocialPercentageRewardImage _percentageRewardImage;
        [SerializeField]
        private Image _currencyRewardImage;

        [Header("Text")]
        [SerializeField] private LocalizedTextPro _selectedRewardText;
        [SerializeField]
        private TextMeshProUGUI _currencyRewardText;
        [SerializeField] private TextMeshProUGUI _friendsProgressText;

        [Header("Colors")] [SerializeField] private Color _inProgressColor;
        [SerializeField] private Color _completedColor;

        [Header("ProgressBar")] [SerializeField] private RectTransform _progressBar;
        [SerializeField] private RectTransform _progressBarFiller;

        [SerializeField] private ProgressBarPrize _progressBarPrize;
        [SerializeField] private Transform _rewardsContainer;

        private SocialRewardsManager _socialRewardManager;
        private System.Collections.IDictionary _characterConfig;
        private ILocalizationManager _localizationManager;
        private IPlayerGame _playerGame;

        private FacebookManager _facebookManager;
        private LocalUser _localUser;
        private ProgressBarPrize[] _rewardButtons;

        /// <summary>
        /// Index into the reward manager's Rewards list. The arrow handlers keep it within
        /// 0..Count-1, while ShowReward only rejects negative values.
        /// </summary>
        private int _currentSelectedRewardIndex = 0;

        #region IAppControllerInitable Methods
        /// <summary>
        /// The arrow buttons are wired here, before Init, but their handlers use services that only
        /// Init stores.
        /// </summary>
        private void Awake()
        {
            _leftButton.ReplaceOnClick(OnLeftButtonPressed);
            _rightButton.ReplaceOnClick(OnRightButtonPressed);
        }

        /// <summary>
        /// Reads its services from the concrete AppController. The reward shown first is the one
        /// GetNextRewardIndex returns for the player's current gang friend count.
        /// </summary>
        public void Init(IAppController appController)
        {
            var app = appController as AppController;
            _facebookManager = app.AccountManager.FacebookManager;
            _localUser = app.AccountManager.LocalUser;
            _characterConfig = app.Config.Get<PBConfig.CharacterConfig>();
            _localizationManager = app.LocalizationManager;
            _socialRewardManager = app.SocialRewardsManager;
            _playerGame = app.PlayerGameManager.GetPlayerGame();

            var gangFriendsCount = _playerGame.GetGangFriendsCount();
            _currentSelectedRewardIndex = _socialRewardManager.GetNextRewardIndex(gangFriendsCount);
            RefreshShownReward();

            InitProgressBar();
        }

        #endregion

        /// <summary>
        /// Draws the reward at the selected index. It enables each arrow only where a neighbour
        /// exists, sets the info text id, writes the friend progress as current/required, hides all
        /// reward visuals and then shows the one matching the reward's type string. Example: with 3
        /// rewards and index 0, the left arrow is off and the right is on; 2 friends of 5 required
        /// reads "2/5".
        /// </summary>
        private void RefreshShownReward()
        {
            var reward = _socialRewardManager.Rewards[_currentSelectedRewardIndex];

            _leftButton.interactable = _currentSelectedRewardIndex > 0;
            _rightButton.interactable = _currentSelectedRewardIndex < _socialRewardManager.Rewards.Count - 1;

            var inviteText = _localizationManager.getLocalizedText("INVITE");
            var friendText = reward.RequiredFriends > 1
                ? _localizationManager.getLocalizedText("FRIENDS_PLURAL")
                : _localizationManager.getLocalizedText("FRIEND_SINGULAR");
            // The text id is built as "SOCIAL_" + UID + "_INFO".
            _selectedRewardText.SetTextId("SOCIAL_" + reward.UID + "_INFO");

            _friendsProgressText.text = (_playerGame.GetGangFriendsCount()).ToString() + "/" +
                                        reward.RequiredFriends;

            // All visuals are hidden first, so a type the switch does not list shows no reward
            // visual at all.
            _characterRewardImage.gameObject.SetActive(false);
            _percentageRewardImage.gameObject.SetActive(false);
            _currencyRewardImage.gameObject.SetActive(false);
            _currencyRewardText.gameObject.SetActive(false);

            switch (reward.Type)
            {
                case "character":
                    _characterRewardImage.gameObject.SetActive(true);
                    SocialCharacterReward characterReward = (SocialCharacterReward) reward;
                    _characterRewardImage.Setup(characterReward.CharacterUid, CharacterPrefabType.UISkin, false);
                    break;
                case "coins_extra_percent":
                    _percentageRewardImage.gameObject.SetActive(true);
                    _percentageRewardImage.Setup((SocialPercentageReward) reward);
                    break;
                case "currency_reward":
                    _currencyRewardImage.gameObject.SetActive(true);
                    _currencyRewardText.gameObject.SetActive(true);
                    var currencyReward = reward as SocialCurrencyReward;
                    _currencyRewardText.text = currencyReward.RewardValue.ToString();
                    // The sprite is replaced only if the resource loads; otherwise the previous
                    // sprite stays.
                    var rewardSprite = Resources.Load<Sprite>(currencyReward.Image);
                    if(rewardSprite)
                    {
                        _currencyRewardImage.sprite = rewardSprite;
                    }
                    break;
            }
        }

        /// <summary>
        /// Reads the filler size and the achieved count, waits until the end of the frame, then
        /// widens the filler over 0.4 s to the distance between its anchored x and the last
        /// achieved button's local position. On completion it checks that button and bounces the
        /// next one. Example: with 2 rewards achieved, button 1 is the target and gets checked, and
        /// button 2 bounces. With zero achieved, or more achieved than buttons, nothing animates.
        /// </summary>
        public IEnumerator FillProgressBar()
        {
            Vector2 size = _progressBarFiller.sizeDelta;
            int currentRewardButtonID = RewardsAchieved() - 1;
            yield return new WaitForEndOfFrame();

            if (currentRewardButtonID >= 0 && currentRewardButtonID < _rewardButtons.Length)
            {
                size.x = Mathf.Abs(_rewardButtons[currentRewardButtonID].GetRewardButtonLocalPosition() -
                                   _progressBarFiller.anchoredPosition.x);
                _progressBarFiller.DOSizeDelta(size, 0.4f).OnComplete(() =>
                {
                    NextRewardBounce(currentRewardButtonID + 1);
                    _rewardButtons[currentRewardButtonID].Check();
                });
            }
        }

        /// <summary>
        /// The click sound plays before the check, so a negative index still makes a sound but
        /// changes nothing.
        /// </summary>
        public void ShowReward(int index)
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.ArrowButtonClick);
            if (index < 0)
            {
                return;
            }

            _currentSelectedRewardIndex = index;
            RefreshShownReward();
        }

        public void ShowArrows(bool show)
        {
            _leftButton.gameObject.SetActive(show);
            _rightButton.gameObject.SetActive(show);
        }

        /// <summary>
        /// Counts the entries in the player's RewardsSet whose value is true, whatever their keys.
        /// </summary>
        private int RewardsAchieved()
        {
            int rewardAchievedCount = 0;

            foreach (var buttonVal in _playerGame.RewardsSet.Values)
            {
                if (buttonVal)
                {
                    rewardAchievedCount++;
                }
            }

            return rewardAchievedCount;
        }

        /// <summary>
        /// An index past the last button does nothing, which is the case once the final reward is
        /// achieved.
        /// </summary>
        private void NextRewardBounce(int currentRewardId)
        {
            if (currentRewardId >= (_rewardButtons.Length))
            {
                return;
            }
            _rewardButtons[currentRewardId].Bounce();
        }

        #region Event Handlers
        /// <summary>
        /// The sound plays first; at index 0 nothing else changes. RefreshShownReward also disables
        /// this button at that index.
        /// </summary>
        private void OnLeftButtonPressed()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.ArrowButtonClick);
            if (_currentSelectedRewardIndex <= 0)
            {
                return;
            }

            _currentSelectedRewardIndex--;
            RefreshShownReward();
        }

        /// <summary>
        /// Mirror of the left handler, stopping at the last reward in the list.
        /// </summary>
        private void OnRightButtonPressed()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.ArrowButtonClick);
            if (_currentSelectedRewardIndex >= _socialRewardManager.Rewards.Count - 1)
            {
                return;
            }

            _currentSelectedRewardIndex++;
            RefreshShownReward();
        }

        #endregion

        /// <summary>
        /// Creates one prize button per reward under the container and passes it the reward, its
        /// index and this panel. A button is marked achieved when RewardsSet has at least one true
        /// entry and its index is below the next-reward index for the current friend count. For
        /// example, a next index of 2 marks buttons 0 and 1. The fill coroutine starts only if
        /// something is achieved and this component is active, since a coroutine cannot start on an
        /// inactive object.
        /// </summary>
        private void InitProgressBar()
        {
            _rewardButtons = new ProgressBarPrize[_socialRewardManager.Rewards.Count];
            for (int i = 0; i < _socialRewardManager.Rewards.Count; i++)
            {
                // Both counts are recomputed on every pass, but they are the same for every i.
                var achievedReward = RewardsAchieved() != 0 &&
                                     (_socialRewardManager.GetNextRewardIndex(_playerGame.GetGangFriendsCount()) > i);
                _rewardButtons[i] = Instantiate(_progressBarPrize, _rewardsContainer).Init(_socialRewardManager.Rewards[i],
                    i, this, achievedReward);
            }

            if (RewardsAchieved() != 0 && isActiveAndEnabled)
            {
                StartCoroutine(FillProgressBar());
            }
        }
    }
}
