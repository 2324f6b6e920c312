/*
 * Content for a promotion popup. Create loads the prefab and wires the timer button to close and
 * the no-timer button to accept. Init loads the image and description, updates the promotion data
 * and starts a countdown over the remaining cooldown. While counting, only a cancel button shows.
 * At zero the panel switches to the configured button layout, a reward widget, or a single accept
 * button. Accept runs the promotion's action and reports 0; close reports 1. Both destroy the
 * content first.
 */
using System.Collections;
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using SOLVEDEX;
using SOLVEDEX.StringExtensions;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class PromotionPopupController : GenericPopupContentController
    {
        [SerializeField]
        LocalizedTextPro _description;

        [SerializeField]
        AsyncImage _image;

        [SerializeField]
        RectTransform _noTimerControl;

        [SerializeField]
        RectTransform _timerControl;

        [SerializeField]
        Button _noTimerButton;

        [SerializeField]
        Button _timerButton;

        [SerializeField]
        TextMeshProUGUI _timer;

        [SerializeField]
        GenericDualButtonWidgetController _dualButtonsWidget;

        [SerializeField]
        RewardWidgetController _rewardWidget;

        AppController _appController;
        PBConfig.PromotionConfig _config;
        System.Action<int> _finalize;
        Coroutine _timerCoroutine;
        /// <summary>
        /// Whole second of unscaled time at the last countdown tick. It starts at 0.
        /// </summary>
        int _update;

        public static PromotionPopupController Create<T>(
            AppController controller,
            PopupManager manager,
            PBConfig.PromotionConfig config,
            System.Action<int> finalization)
            where T : PromotionPopupController
        {
            print("Create");
            PromotionPopupController content = Instantiate(Resources.Load<GameObject>("PromotionPopupContent_P")).GetComponent<PromotionPopupController>();

            // RemoveAllListeners clears listeners added from script before the handlers below are
            // attached.
            content._timerButton.onClick.RemoveAllListeners();
            content._timerButton.onClick.AddListener(content.OnClose);
            content._noTimerButton.onClick.RemoveAllListeners();
            content._noTimerButton.onClick.AddListener(content.OnAccept);
            content.Init(controller, config, finalization);

            return content;
        }

        public virtual void Init(AppController controller, PBConfig.PromotionConfig config, System.Action<int> finalize)
        {
            _appController = controller;
            _config = config;
            _finalize = finalize;
            _image.Load(config.Image);
            _description.SetTextId(config.Description);
            _appController.PromotionManager.UpdatePromotionData(config);

            // remaining is in seconds. When it is zero or less, the loop never runs and the final
            // buttons appear straight away.
            _appController.PromotionManager.AssertCoolDownExpires(config, out double remaining);

            _timerCoroutine =
                StartCoroutine(TimerRenderCoroutine(remaining, config));
        }

        IEnumerator TimerRenderCoroutine(double from, PBConfig.PromotionConfig config)
        {
            SetWithTimer();
            while (from > 0)
            {
                // Worked example: from = 3725.4 rounds up to 3726, which gives 1 hour, then 2
                // minutes, then 6 seconds, shown as 01:02:06.
                var secs = System.Math.Ceiling(from);
                var hours = System.Math.Floor(secs / 3600);
                secs -= hours * 3600;
                var mins = System.Math.Floor(secs / 60);
                secs -= mins * 60;
                _timer.text = string.Format("{0:00}:{1:00}:{2:00}", hours, mins, secs);

                // Resumes once the whole second of unscaled time changes, so ticks follow real
                // seconds whatever the timeScale. The first tick can come early because _update
                // starts at 0.
                yield return new WaitWhile(() => Mathf.FloorToInt(Time.unscaledTime) == _update);
                _update = Mathf.FloorToInt(Time.unscaledTime);
                // A fractional start adds a tick. From 2.5 the display reads 3, 2, 1 and then
                // ends.
                from--;
            }

            SetWithoutTimer(config);
            _timer.text = string.Empty;
        }

        void SetWithoutTimer(PBConfig.PromotionConfig config)
        {
            _timerButton.interactable = false;
            _timerControl.gameObject.SetActive(false);

            GenericDualButtonWidgetController.ButtonType buttons;
            // One is the value passed for use when ButtonType cannot be parsed.
            config.ButtonType.TryParseEnum(out buttons, GenericDualButtonWidgetController.ButtonType.One);

            _dualButtonsWidget.SetupButtons(buttons, OnAccept, OnClose);
            // A layout other than One is complete once the dual widget is set up. Only the
            // single-button layout goes on to the reward or the plain accept button.
            if (buttons != GenericDualButtonWidgetController.ButtonType.One)
            {
                return;
            }

            // When the promotion carries a reward, the reward widget and its own accept button are
            // shown, and the plain no-timer button stays hidden.
            var hasReward = _rewardWidget.SetupReward(_appController, config, OnAccept);
            if (hasReward)
            {
                return;
            }

            _noTimerButton.interactable = true;
            _noTimerControl.gameObject.SetActive(true);

            var text = _noTimerButton.GetComponentInChildren<LocalizedTextPro>();
            if (text != null)
            {
                text.SetTextId(config.ButtonText);
            }

            // Forces a canvas layout update after the no-timer control is activated.
            Canvas.ForceUpdateCanvases();
        }

        void SetWithTimer()
        {
            _timerButton.interactable = true;
            _noTimerButton.interactable = false;
            _timerControl.gameObject.SetActive(true);
            _noTimerControl.gameObject.SetActive(false);
            // The reward widget stays hidden during the countdown. SetupReward turns it back on
            // afterwards if there is a reward.
            _rewardWidget.gameObject.SetActive(false);
            var text = _timerButton.GetComponentInChildren<LocalizedTextPro>();
            if (text != null)
            {
                text.SetTextId("BUTTON_CANCEL");
            }
        }

        void Close()
        {
            // The handle is set in Init. The countdown is stopped before the object is destroyed.
            if (_timerCoroutine != null)
            {
                StopCoroutine(_timerCoroutine);
            }

            Destroy(gameObject);
        }

        void OnAccept()
        {
            // The sound plays unless popups overlap on the stack, and the app settings can allow
            // it even then.
            if (!_appController.PopupManager.IsStackOverlapping || _appController.AppSettings.PlayButtonSoundWhilePopupOverlapping)
            {
                GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
            }

            // Unity's Destroy takes effect after the current frame, so the action and the
            // finalizer below still run with this object's fields.
            Close();
            _appController.PromotionManager.ExecuteAction(_config);
            // 0 reports accept to the caller; OnClose reports 1.
            _finalize?.SafeInvoke(0);
        }

        public void OnClose()
        {
            if (!_appController.PopupManager.IsStackOverlapping || _appController.AppSettings.PlayButtonSoundWhilePopupOverlapping)
            {
                GenericContext.SendPlayMessage(GenericContext.SoundType.LockedContentTap);
            }

            Close();
            _finalize?.SafeInvoke(1);
        }
    }
}
