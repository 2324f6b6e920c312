/*
 * Frame of a generic popup: the title, an optional header icon, the content area and a shared
 * close action. Start routes the window, exit and back buttons to one callback, which receives the
 * code set through setupWindowButton. It then plays a 0.5 s bouncing scale-in from zero and runs
 * the on-load callback when that finishes. Content and button controllers are created elsewhere
 * and handed in through setContentHolder and SetButtonsController.
 */
using Assets.GameAssets.Scripts.Context.Audio.Generic;

using Minovo.Core.Extensions;
using Minovo.Core.Extensions.Unity;

using DG.Tweening;


using TMPro;

using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class GenericPopupController : MonoBehaviour
    {
        [Header("Buttons")]
        [SerializeField]
        private Button _window, _exit, _back;

        [SerializeField]
        private LocalizedTextPro titleText;

        [SerializeField]
        private Transform headerIconT;

        [SerializeField]
        private Transform window, innerWindow;


        public GenericPopupContentController content { get; private set; }

        /// <summary>
        /// Must be set before setButtonsFont is called, because that method uses it without a null
        /// check.
        /// </summary>
        private IPopupButtonController _buttonsController;
        public void SetButtonsController(IPopupButtonController controller)
        {
            this._buttonsController = controller;
        }


        private PopupFactory.OnButtonPressed _onButtonPressed;

        private string _headerTextId;
        private int _code;

        /// <summary>
        /// Starts as a no-op. A callback set through setOnLoadCallback takes effect only if it is
        /// set before the intro tween completes.
        /// </summary>
        private System.Action _onLoaded = () => { };

        private void Start()
        {
            this._back.ReplaceOnClick(this.WindowButtonPressed);
            this._window.ReplaceOnClick(this.WindowButtonPressed);
            this._exit.ReplaceOnClick(this.WindowButtonPressed);

            // This is a global DOTween default, set before the intro tween is created, so the
            // animation runs independently of Time.timeScale. OnDestroy resets it for every tween,
            // so overlapping popups share one setting.
            DOTween.defaultTimeScaleIndependent = true;
            window.DOScale(Vector3.zero, 0.5f).SetEase(Ease.OutBounce).From().OnComplete(()=> {
                DelegateExtensions.SafeInvoke(_onLoaded);
            });

        }

        private void OnDestroy()
        {
            DOTween.defaultTimeScaleIndependent = false;
        }

        /// <summary>
        /// Back, exit, the window itself and Close all end here and report the same _code.
        /// </summary>
        public void WindowButtonPressed()
        {
            this._onButtonPressed.SafeInvoke(this. _code);
        }

        public void setupWindowButton(PopupFactory.OnButtonPressed onButtonPressed, int code)
        {
            this._onButtonPressed = onButtonPressed;
            this._code = code;
        }

        public PopupFactory.OnButtonPressed GetWindowButtonCallback()
        {
            return this._onButtonPressed;
        }

        /// <summary>
        /// Changes only the code and keeps whatever callback was registered before.
        /// </summary>
        public void setupWindowButton(int code)
        {
          
            this._code = code;
        }

        /// <summary>
        /// Turning interaction off hides both back and exit and makes the window button
        /// non-interactive.
        /// </summary>
        public void SetButtonsInteraction(bool val)
        {
            _back.gameObject.SetActive(val);
            _exit.gameObject.SetActive(val);
            _window.interactable = val;
        }

        public void Close()
        {
            this.WindowButtonPressed();
        }

        public void RedesignExitToBack(bool toBack)
        {
            _back.gameObject.SetActive(toBack);
            _exit.gameObject.SetActive(!toBack);
        }

        public void setTitle(string textId, params object[] args)
        { 
            if (titleText == null)
                return;
            // The id is stored only when a title component exists, so getTitleId returns null for
            // a popup without a title.
            this._headerTextId = textId;
            titleText.SetTextId(textId, args);
        }
        public string getTitleId()
        { 
            return this._headerTextId;
        }

        public void setHeaderFont(TMP_FontAsset font)
        {
            titleText.Text.font = font;
        }

        public void setButtonsFont(TMP_FontAsset font)
        {
            _buttonsController.setFont(font);
        }

        /// <summary>
        /// Returns silently if there is no anchor, no name, or no resource with that name. Calling
        /// this again adds another icon instance rather than replacing the first.
        /// </summary>
        public void setHeaderIcon(string iconPrefabName)
        {
            if (headerIconT == null)
                return;

            if (string.IsNullOrEmpty(iconPrefabName))
                return;

            GameObject prefab = Resources.Load<GameObject>(iconPrefabName);

            if (prefab == null)
            {
                return;
            }
            headerIconT.gameObject.SetActive(true);
            Instantiate(prefab, headerIconT, false);
        }

        public void setContentHolder(GenericPopupContentController contentHolder)
        {
            if (innerWindow == null)
                return;

           // The child is parented with worldPositionStays false, so it keeps its local layout
           // inside innerWindow. If innerWindow is missing, content stays unset.
           contentHolder.transform.SetParent(innerWindow, false);

           content = contentHolder;
        }

        public IPopupButtonController GetButtonController()
        { 
            return _buttonsController;
        }

        public void setOnLoadCallback(System.Action onPopupLoadedCallback)
        {
            _onLoaded = onPopupLoadedCallback;
        }
    }
}
