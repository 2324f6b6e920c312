/*
 * Drives the loading screen. Awake hooks the buttons and starts a five-second tween that widens
 * the progress bar to 1890, and Update turns the bar's width into a percentage on every frame.
 * Init subscribes to app-loaded, loading-finished and account-link events, then starts
 * LoginGrimes. Once the app reports it is loaded, AllowToPlay either auto-plays after the curtain
 * hides, when Facebook is both logged in and linked, or swaps in the first-screen objects with the
 * play and Facebook buttons. Unsubscribing is split: OnDisable removes the link handlers and
 * OnDestroy removes the rest.
 */
using System.Collections;
using DG.Tweening;
using Minovo.Core.Extensions.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class LoadingScreenController : ScreenControllerBase<LoadingScreenParams>
    {
        /// <summary>
        /// Full bar width, and the divisor for the percentage shown.
        /// </summary>
        private const float _barLoadedLength = 1890f;
        /// <summary>
        /// Number of segments the bar is counted in. Since 270 × 7 = 1890, the last threshold
        /// equals the full width.
        /// </summary>
        private const int   _maxBarCharactersCount = 7;

        [SerializeField] private RectTransform _progressBarImage;
        [SerializeField] private TextMeshProUGUI _indicatorText;
        [SerializeField] private TextMeshProUGUI _idText;
        [SerializeField] private Image _BackGround;
        [SerializeField] private Sprite _firstScreenBGSprite;

        [SerializeField] private Transform _leftBorder;
        [SerializeField] private Transform _rightBorder;

        [SerializeField] private GameObject[] _loadingScreenObjects;
        [SerializeField] private GameObject[] _firstScreenObjects;

        [Header("Buttons")]
        [SerializeField] private Button _playButton;
        [SerializeField] private Button _facebookButton;

        private Vector2 _barSize;
        private Vector2 _newCharPos;
        private float _loadDuration;
        private int _currentBarCharactersCount;
        private bool _shouldAutoPlay;
        private bool _isCurtainHidden;

        private void Awake()
        {
            _playButton.ReplaceOnClick(OnPlayButton);
            _facebookButton.ReplaceOnClick(LoginFacebook);

            _shouldAutoPlay = false;
            _isCurtainHidden = false;
            // Must be set before DisplayProgress starts the tween that uses it.
            _loadDuration = 5.0f;
            DisplayProgress();
        }

        private void OnDisable() {
            AppController.AccountManager.AccountLinker.OnLinkSuccess -= OnLinkSuccess;
            AppController.AccountManager.AccountLinker.OnLinkFailed -= OnLinkFailed;
        }

        private void  Update()
        {
            UpdateProgressBar();
        }

        private void OnPlayButton()
        {
            AppController.Play();
            return;
        }

        public void LoginFacebook()
        {
            // Both buttons stay disabled until a link success or failure event re-enables them.
            _playButton.interactable = false;
            _facebookButton.interactable = false;
            AppController.AccountManager.FacebookManager.Login();
        }

        protected override void Init()
        {
            AppController.OnAppLoadedAndInited += OnAppLoadedAndInitedHandler;

            _idText.text = MultiDevice.GetUserId();

            var accManager = AppController.AccountManager;
                accManager.OnGrimesLoadingFinished += OnLoadingFinished;
                accManager.AccountLinker.OnLinkSuccess += OnLinkSuccess;
                accManager.AccountLinker.OnLinkFailed += OnLinkFailed;

               accManager.LoginGrimes();
        }

        private void OnAppLoadedAndInitedHandler()
        {
            AllowToPlay();
        }

        private void OnLinkFailed(MinoVo.Social.AccountType obj)
        {
            _playButton.interactable = true;
            _facebookButton.interactable = true;
        }

        private void OnLinkSuccess(MinoVo.Social.AccountType obj)
        {
            _playButton.interactable = true;
            _facebookButton.interactable = true;
            // After a successful link the game starts straight away.
            OnPlayButton();
        }

        private void UpdateProgressBar()
        {
            if (_progressBarImage == null)
                return;

            // The segment counter advances at most once per frame, when the width passes 270 ×
            // (count + 1). With a count of 0, a width above 270 raises it to 1.
            if (_progressBarImage.sizeDelta.x > 270*(_currentBarCharactersCount+1))
            {
                Vector2 pos = _leftBorder.position;
                pos.x = _progressBarImage.transform.position.x + (_rightBorder.position.x - _leftBorder.position.x) / _maxBarCharactersCount * (_currentBarCharactersCount + 1);
                _currentBarCharactersCount++;
            }

            // The cast truncates, so a width of 945 gives 945 / 1890 × 100 = 50%.
            int loadedPercentage = (int) ((_progressBarImage.sizeDelta.x/_barLoadedLength)*100);
                _indicatorText.text = loadedPercentage.ToString() + "%";
        }

        private void DisplayProgress()
        {
            if (_progressBarImage == null)
                return;

            _barSize = _progressBarImage.sizeDelta;
            _barSize.x = _barLoadedLength;
            // DOTween animates the width from its current value to 1890 over _loadDuration, with
            // InQuad easing.
            _progressBarImage.DOSizeDelta(_barSize, _loadDuration).SetEase(Ease.InQuad);
        }

        private void AllowToPlay()
        {
            // Auto-play needs both an active Facebook session and a local user linked to Facebook.
            if (AppController.AccountManager.FacebookManager.IsLoggedIn && AppController.AccountManager.LocalUser.IsLinkedWith(MinoVo.Social.AccountType.Facebook))
            {
                _shouldAutoPlay = true;
                StartCoroutine(WaitForCourtainToContinue());
            }
            else
            {
                foreach (GameObject obj in _loadingScreenObjects)
                    obj.SetActive(false);

                foreach (GameObject obj in _firstScreenObjects)
                   obj.SetActive(true);

                _BackGround.sprite = _firstScreenBGSprite;
            }
        }

        private IEnumerator WaitForCourtainToContinue()
        {
            // Polls once per frame until OnCurtainHidden sets the flag.
            while (!_isCurtainHidden)
                yield return null;

            if(_shouldAutoPlay)
                AppController.Play();
        }

        public override void OnCurtainHidden()
        {
           _isCurtainHidden = true;
        }

        private void OnDestroy() {
            var accManager = AppController.AccountManager;
            AppController.OnAppLoadedAndInited -= OnAppLoadedAndInitedHandler;
            accManager.OnGrimesLoadingFinished -= OnLoadingFinished;
        }
        private void OnLoadingFinished()
        {
        }
    }
}
