/*
 * Profile-editing popup content. Init stores the AppController, caps both input lengths and sets
 * the question labels. It then fills the fields from the current profile or from localized
 * defaults. SaveChanges cuts and censors both inputs, writes them into the JKOProfile, marks the
 * profile as set up, and asks the profile manager to update the local profile. Init must run
 * before SaveChanges, because SaveChanges reads the stored controller.
 */
using UnityEngine;
using UnityEngine.UI;
using MinoVo;
using SOLVEDEX.StringExtensions;
using SOLVEDEX;

namespace SOLVEDEX
{
    public class ProfilePopupContentController : GenericPopupContentController
    {
        /// <summary>
        /// These limits apply twice: as the input fields' characterLimit in Init and through Cut in
        /// SaveChanges.
        /// </summary>
        const int PLAYER_NAME_MAX_LENGTH_I = 12;
        const int QUOTE_MAX_LENGTH_I = 30;
        [SerializeField] private LocalizedTextPro nicknameQuestionText;
        [SerializeField] private LocalizedTextPro quoteQuestionText;

        [SerializeField] private InputField nicknameInputField;
        [SerializeField] private InputField quoteInputField;

        private AppController appController;

        public static ProfilePopupContentController Create()
        {
            GameObject contentGO = Instantiate(Resources.Load<GameObject>("ProfilePopupContent_P"));

            var content = contentGO.GetComponent<ProfilePopupContentController>();

            return content;
        }

        public void Init(AppController appController, bool readFromProfile = false)
        {
            this.appController = appController;
            nicknameInputField.characterLimit = PLAYER_NAME_MAX_LENGTH_I;
            quoteInputField.characterLimit = QUOTE_MAX_LENGTH_I;

            nicknameQuestionText.SetTextId("PROFILE_POPUP_NICKNAME");
            quoteQuestionText.SetTextId("PROFILE_POPUP_QUOTE");

            if (readFromProfile)
            {
                var jkoProfile = appController.AccountManager.JKOProfile;
                nicknameInputField.text = appController.AccountManager.LocalUser.FirstName;
                // The stored quoteId is passed through localization before it is displayed.
                quoteInputField.text = appController.LocalizationManager.getLocalizedText(jkoProfile.quoteId);
            }
            else
            {
                nicknameInputField.text = appController.LocalizationManager.getLocalizedText("INTRO_DEFAULT_NICKNAME");
                quoteInputField.text = appController.LocalizationManager.getLocalizedText("INTRO_DEFAULT_QUOTE");
            }
        }

        public void SaveChanges()
        {
            var accountManager = appController.AccountManager;
            var profileManager = appController.AccountManager.ProfileManager;
            var profanityProvider = appController.ProfanityProvider;

            JKOProfile JKOProfile = accountManager.JKOProfile;
#pragma warning disable 0618
            string[] profanityStrings = profanityProvider.GetDeprecated();
#pragma warning restore 0618
            // The quote is cut to 30 characters before profanity censoring runs on it.
            JKOProfile.quoteId = quoteInputField.text.Cut(QUOTE_MAX_LENGTH_I).Censor(profanityStrings);
            var nickname = nicknameInputField.text.Cut(PLAYER_NAME_MAX_LENGTH_I).Censor(profanityStrings);
            // fbFirstName is written only when the censored nickname differs from the local user's
            // FirstName. An unchanged name leaves the field as it was.
            if (nickname != accountManager.LocalUser.FirstName)
                JKOProfile.fbFirstName = nickname;

            // This only ever moves isProfileSetup from false to true.
            if (!JKOProfile.isProfileSetup)
            {
                JKOProfile.isProfileSetup = true;
            }

            profileManager.UpdateLocalUserProfileIfNeeded();
        }
    }
}
