/*
 * Runs an end-of-game level-up sequence on a UI canvas: it fades a character out, re-parents it to
 * an anchor at a smaller scale and starts the level-up and burst animator states, then lists the
 * level reward as currency items. Init sets everything up in order: wallet first, then rewards,
 * then the character move. Clicking the claim button credits each parsable reward amount to the
 * player's wallet. It then slides a wallet panel in from off-screen, waits, and slides it back
 * out, which ends the level-up state. ReturnCharacterToPodium restores the character and progress
 * bar to their saved parents and then invokes the callback passed to Instantiate.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using Assets.GameAssets.Scripts.Context.Audio;
using System;
using System.Collections.Generic;

namespace SOLVEDEX
{
    public class LevelUpAnimation : MonoBehaviour
    {
        [SerializeField]
        private Animator _levelUpAnimator = null;
        [SerializeField]
        private Animator _burstAnimator = null;
        [SerializeField]
        private Animator _claimButtonAnimator = null;
        [SerializeField]
        private Transform _charAnchor = null;
        [SerializeField]
        private Transform _progressBarAnchor = null;
        [SerializeField]
        private Transform _reward = null;
        [SerializeField]
        private LocalizedTextPro _topBarGreetingsText = null;
        [SerializeField]
        private Button _claimButton = null;
        /// <summary>
        /// Seconds each character alpha fade takes, used for both fading in and fading out.
        /// </summary>
        [SerializeField]
        private float _transitionTime = 1.5f;
        [SerializeField]
        private float _walletShowHideTime = 0.5f;
        /// <summary>
        /// Seconds the wallet stays on screen between sliding in and sliding out; cached as a
        /// WaitForSeconds in CreateWallet.
        /// </summary>
        [SerializeField]
        private float _walletStayTime = 2f;
        [SerializeField]
        private Image _bg = null;
        [SerializeField]
        private BurstAnimationController _burst = null;
        [SerializeField]
        private CurrencyIcon[] _currencyIcons = null;

        private AppController _appController = null;
        private ILocalizationManager _localization = null;
        private UIWalletController _uiWallet = null;
        private Character _characterInfo = null;
        private Dictionary<string, string> _lvlupReward = null;
        private Canvas _canvas = null;
        private CharacterLevelProgressBar _progressBar = null;
        private CharacterImage _charImage = null;
        private CharacterAnimation _startCharAnim = CharacterAnimation.Idle;
        private Dictionary<string, Sprite> _currencySprites = null;

        private Transform _characterParent = null;

        private Transform _progressBarCurrentParent = null;

        /// <summary>
        /// Reused by every HideWallet run, so changing _walletStayTime after CreateWallet has no
        /// effect.
        /// </summary>
        private WaitForSeconds _walletShowDelay = null;
        private Vector2 _startCharacterPosition;
        private Vector2 _startCharacterScale;
        private Vector2 _burstPosition;
        /// <summary>
        /// Wallet position pushed right by the wallet's scaled width, so the panel starts and ends
        /// off its shown spot.
        /// </summary>
        private Vector2 _hiddenWalletPos;
        private Vector2 _showUpWalletPos;
        /// <summary>
        /// Set by PlayLevelUp; while true, Update keeps the burst animator pinned to the character.
        /// </summary>
        private bool _isPlaying = false;

        private readonly string SHOW_LEVEL_UP = "showLevelUp";
        private readonly string SHOW_BURST = "showBurst";
        private readonly string BUTTON_BOUNCE = "bounce";
        private readonly string BUTTON_SHOW = "show";
        private readonly string GREETING_TEXT = "END_GAME_LEVEL_UP_GREETINGS";
        private CharacterAnimation _levelUpCharacterAnim = CharacterAnimation.Victory;
        /// <summary>
        /// Target scale magnitude for the character at the anchor; the sign of the current scale is
        /// kept when it is applied.
        /// </summary>
        private Vector2 _endCharacterScale = new Vector2(0.6f, 0.6f);

        /// <summary>
        /// Static, so it is shared across instances and each Instantiate call replaces it;
        /// ReturnCharacterToPodium invokes it.
        /// </summary>
        private static Action _callback = null;

        public static LevelUpAnimation Instantiate(AppController app, Canvas canvas, 
            Character character, Transform currentBarAnchor, CharacterImage charObject, 
            CharacterAnimation startCharAnim, Action callback = null)
        {
            _callback = callback;
            // Loads the prefab by resource name and parents it under the canvas without keeping
            // world position; the prefab must carry a LevelUpAnimation component.
            var go = Instantiate(Resources.Load<GameObject>("EndScreenLevelUpAnimation"), canvas.transform, false);
            var a = go.GetComponent<LevelUpAnimation>();
            a.Init(app, character, canvas, currentBarAnchor,charObject ,startCharAnim);
            return a;
        }

        /// <summary>
        /// Saves the character's local position, scale and parent before moving it, so
        /// ReturnCharacterToPodium can restore them later. The move happens only after the fade-out
        /// finishes, so the character is left invisible at the anchor; ShowCharacterLevelUp fades
        /// it back in.
        /// </summary>
        public void MoveCharacterToAnchoredPosition()
        {
            _startCharacterPosition = _charImage.transform.localPosition;
            _startCharacterScale = _charImage.transform.localScale;
            _characterParent = _charImage.transform.parent;

            ShowCharacter(false, () => 
            {
                _charImage.SetAnimation(_levelUpCharacterAnim);
                _burstAnimator.SetBool(SHOW_BURST, true);
                PlayLevelUp(true);

                _charImage.transform.SetParent(_charAnchor);
                _charImage.transform.position = _charAnchor.transform.position;
                Vector3 v = _charImage.transform.localScale;
                // Keeps the sign of each axis and replaces the magnitude: a localScale.x of -1.2
                // gives -1.2 / 1.2 * 0.6 = -0.6, so a mirrored character stays mirrored.
                v.x = _charImage.transform.localScale.x / Mathf.Abs(_charImage.transform.localScale.x) * _endCharacterScale.x;
                v.y = _charImage.transform.localScale.y / Mathf.Abs(_charImage.transform.localScale.y) * _endCharacterScale.y;
                _charImage.transform.localScale = v;
            });
        }

        private void ShowCharacter(bool show, Action callback = null)
        {
            // Fades the skeleton's color alpha to 1 or 0 over _transitionTime with a DOTween
            // tween; the callback runs only when the tween completes.
            var sceleton = _charImage.GetCharacterSkeleton();
            DOTween.ToAlpha(() => sceleton.color, x => sceleton.color = x,
                show ? 1f : 0f, _transitionTime)
               .OnComplete(() =>
               {
                   callback.SafeInvoke(); 
               });
        }

        private void Init(AppController app, Character character, Canvas canvas, 
            Transform currentBarAnchor, CharacterImage charObject ,CharacterAnimation startCharAnim)
        {
            // Order matters here: CreateWallet needs _canvas and _appController set, and
            // DispayReward needs _characterInfo.
            _burst.Init(this);
            _charImage = charObject;
            _appController = app;
            _localization = app.LocalizationManager;
            _canvas = canvas;
            _characterInfo = character;
            _topBarGreetingsText.Text.text = _localization.
                getLocalizedTextWithArgs(GREETING_TEXT, _characterInfo.LocalizedFullName, _characterInfo.Level.ToString());
            _progressBarCurrentParent = currentBarAnchor;
            _startCharAnim = startCharAnim;
            CreateWallet();
            DispayReward();
            MoveCharacterToAnchoredPosition();
            _claimButton.onClick.AddListener(OnClaimClick);
        }

        /// <summary>
        /// Reads the reward for the character's current level and creates one reward item under
        /// _reward for each currency the wallet accepts. Keys the wallet rejects are logged and
        /// skipped. An accepted key with no entry in _currencyIcons makes the dictionary indexer
        /// throw.
        /// </summary>
        private void DispayReward()
        {
            var wallet = _appController.PlayerGameManager.GetPlayerGame().Wallet;
            _lvlupReward = _characterInfo.GetRewardForLevel(_characterInfo.Level);
            InitCurrencyIcons(wallet);
            foreach (var item in _lvlupReward)
            {
                if (!wallet.IsWalletCurrency(item.Key))
                {
                    Debug.LogError("Server value " + item.Key + " is not compatible with the wallet");
                    continue;
                }
                LmsEndGameLvlUpRewardObject.Create(_reward, _currencySprites[item.Key] , item.Value);
            }
        }

        private void InitCurrencyIcons(IWalletManager wallet)
        {
            // Builds the sprite lookup only once; later calls reuse it. A duplicate currencyType
            // in _currencyIcons makes Add throw.
            if(_currencySprites != null)
            {
                return;
            }
            _currencySprites = new Dictionary<string, Sprite>();
            foreach (var item in _currencyIcons)
            {
                if (!wallet.IsWalletCurrency(item.currencyType))
                {
                    Debug.LogError("Currency type " + item.currencyType + " is not compatible with the wallet");
                    continue;
                }
                _currencySprites.Add(item.currencyType, item.currencyIcon);
            }
        }

        [System.Serializable]
        public struct CurrencyIcon
        {
            public string currencyType;
            public Sprite currencyIcon;
        }

        private void CreateWallet()
        {
            // Spawns the wallet under this object, records its shown position and then moves it to
            // the hidden one. For example, a width of 300 at scaleFactor 2 shifts x by 600.
            _walletShowDelay = new WaitForSeconds(_walletStayTime);
            _uiWallet = UIWalletController.Instantiate(transform);
            _uiWallet.Init(_appController);
            _showUpWalletPos = _uiWallet.transform.position;
            RectTransform rt = _uiWallet.GetComponent<RectTransform>();
            _hiddenWalletPos = _showUpWalletPos;
            _hiddenWalletPos.x += rt.rect.width * _canvas.scaleFactor;
            _uiWallet.transform.position = _hiddenWalletPos;
        }

        /// <summary>
        /// Fades the character out, restores its start animation, parent, scale and position, and
        /// fades it back in. It then moves the progress bar back under the anchor it came from,
        /// stretched to fill it. _progressBar must already exist, so ShowProgressBar has to run
        /// first.
        /// </summary>
        private void ReturnCharacterToPodium()
        {
            ShowCharacter(false, () =>
            {
                _charImage.SetAnimation(_startCharAnim);
                _charImage.transform.SetParent(_characterParent);
                _charImage.transform.localScale = _startCharacterScale;
                _charImage.transform.localPosition = _startCharacterPosition;
                ShowCharacter(true);

                _progressBar.transform.SetParent(_progressBarCurrentParent);
                _progressBar.transform.localPosition = Vector2.zero;
                _progressBar.GetComponent<RectTransform>().offsetMin = Vector2.zero;
                _progressBar.GetComponent<RectTransform>().offsetMax = Vector2.zero;
                _progressBar.Show(true);
                if (_characterInfo.IsRetired)
                {
                    _progressBar.HideProgressBar();
                }
                _callback.SafeInvoke();
            });
        }

        private void Update()
        {
            if(_isPlaying && _charImage != null)
            {
                // Places the burst at the character's position raised by half its height: a
                // character at y 100 with height 80 puts the burst at y 140.
                _burstPosition = _charImage.transform.position;
                _burstPosition.y += _charImage.GetCharacterHeight() / 2;
                _burstAnimator.transform.position = _burstPosition;
            }
        }

        private void PlayLevelUp(bool play)
        {
            _isPlaying = play;
            // With raycastTarget on, the background image catches clicks while the level-up is
            // playing, so they do not reach UI behind it.
            _bg.raycastTarget = _isPlaying;
            _levelUpAnimator.SetBool(SHOW_LEVEL_UP, _isPlaying);
        }

        public void ShowCharacterLevelUp()
        {
            CharacterProgressContext.SendPlayMessage(CharacterProgressContext.SoundType.LevelUp);
            ShowCharacter(true);
        }

        private void ActivateClaimButton()
        {
            BounceButton(true);
        }

        private void ShowButton()
        {
            ShowButton(true);
        }

        private void ShowProgressBar()
        {
            // Creates the progress bar under _progressBarAnchor; OnClaimClick and
            // ReturnCharacterToPodium both use it afterward.
            _progressBar = CharacterLevelProgressBar.Instantiate(_progressBarAnchor, _appController, false);
            _progressBar.Setup(_characterInfo, true);
        }

        private void ShowButton(bool show)
        {
            _claimButtonAnimator.SetBool(BUTTON_SHOW, show);
        }

        /// <summary>
        /// Ties the bounce animation to button interactivity, so the claim button is only clickable
        /// while it bounces.
        /// </summary>
        private void BounceButton(bool activate)
        {
            _claimButtonAnimator.SetBool(BUTTON_BOUNCE, activate);
            _claimButton.interactable = activate;
        }

        /// <summary>
        /// Turns off the button's bounce, which disables it, so a second click cannot credit the
        /// reward twice. Depends on ShowProgressBar having created _progressBar.
        /// </summary>
        private void OnClaimClick()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.CollectReward);
            ShowWallet();
            BounceButton(false);
            ShowButton(false);
            _progressBar.Show(false);
            _burstAnimator.SetBool(SHOW_BURST, false);
        }

        private void ShowWallet()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.Swipe);
            UIWalletController.ForcedUpdate();
            // The currency animation start point is set here and again after the slide-in
            // completes.
            UIWalletController.SetCurrencyAnimationStartFrom(_claimButton.transform.position); //this is fro lvlUp animation
            foreach (var item in _lvlupReward)
            {
                // Reward amounts arrive as strings; values that do not parse as Int64 are logged
                // and not credited, and the other entries still are.
                if(Int64.TryParse(item.Value, out long result))
                {
                    _appController.PlayerGameManager.GetPlayerGame().Wallet.IncEarnedAmount(item.Key,result);
                }
                else
                {
                    Debug.Log("Can`t parse " + item.Key + " reward "+ item.Value);
                }
            }
            // Slides the wallet to its shown position; once there, HideWallet starts the stay
            // timer.
            _uiWallet.transform.DOMove(_showUpWalletPos, _walletShowHideTime).OnComplete(() => 
            {
               UIWalletController.SetCurrencyAnimationStartFrom(_claimButton.transform.position);
               StartCoroutine(HideWallet());
            });
        }

        /// <summary>
        /// Waits _walletStayTime, then slides the wallet back off-screen. PlayLevelUp(false) runs
        /// only after that slide, which stops the burst following the character and lets clicks
        /// through the background again.
        /// </summary>
        System.Collections.IEnumerator HideWallet()
        {
            yield return _walletShowDelay;
            GenericContext.SendPlayMessage(GenericContext.SoundType.Swipe);
            _uiWallet.transform.DOMove(_hiddenWalletPos, _walletShowHideTime).OnComplete(() => 
            {
                PlayLevelUp(false);
            });
        }
    }
}
