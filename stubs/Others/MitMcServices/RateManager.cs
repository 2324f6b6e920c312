// Stand-in for the vendor's private services SDK, Mit_McServices.Rate.RateManager (not on NuGet):
// the base of the game's rate-us manager. Awake registers the instance; Initialize reads the
// game's settings. The rate popup is a store/OS feature, so off-device it is never offered.
using System;
using Mit_McServices.Rate.Settings;
using UnityEngine;

namespace Mit_McServices.Rate
{
    public abstract class RateManager : MonoBehaviour
    {
        protected static RateManager instance;

        private RateSettings _settings;

        protected virtual void Awake()
        {
            instance = this;
        }

        public void Initialize()
        {
            _settings = GetSettings();
        }

        public abstract RateSettings GetSettings();
        protected abstract void CustomRatePopupBehaviour(Action rateBehaviour, Action cancelBehaviour);
        protected abstract bool RateIsEnabled();
        protected abstract bool ConditionsAreMet();
        protected abstract string GetVersionString();
        protected abstract void OnPopupShown();
        protected abstract void OnPopupDismissed();
    }
}

namespace Mit_McServices.Rate.Settings
{
    public class RateSettings
    {
        public bool WillUseNativePopup { get; set; }
        public RateTexts Texts { get; set; }
        public float MinimumActiveTimePerSession { get; set; }
        public int QuestionLimitPerVersion { get; set; }
    }

    public class RateTexts
    {
        public RateTexts(string title, string message, string laterButton, string okButton)
        {
            Title = title;
            Message = message;
            LaterButton = laterButton;
            OkButton = okButton;
        }

        public string Title { get; private set; }
        public string Message { get; private set; }
        public string LaterButton { get; private set; }
        public string OkButton { get; private set; }
    }
}
