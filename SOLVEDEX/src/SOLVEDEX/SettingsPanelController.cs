/*
 * Settings panel. Show activates it and can focus the nickname field. The slider callbacks write
 * each new volume into the user settings and queue an audio-manager message so it takes effect at
 * once. Hide saves the settings, asks the profile manager to update the local profile if needed,
 * and then deactivates the panel.
 */
using Minovo.Core.Systems.Audiomanager;
using MinoVo;
using MinoVo.Social;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class SettingsPanelController : MonoBehaviour
    {
        [SerializeField] private InputField nicknameField;
        [SerializeField] private Dropdown controlsDropdown;
        [SerializeField] private Slider musicSlider;
        [SerializeField] private Slider sfxSlider;

        private UserSettings settings = null;
        private LocalUser _localLocalUser;
        private IProfileManager profileManager;
       
        public void Init(LocalUser _localLocalUser, AppController appController)
        {
            
        }

        public void Show(bool focusInput = false)
        {
            gameObject.SetActive(true);

            // Select and then ActivateInputField give the field focus and open it for typing
            // straight away.
            if (focusInput)
            {
                nicknameField.Select();
                nicknameField.ActivateInputField();
            }
        }

        public void Hide()
        {
            settings.Save();
            profileManager.UpdateLocalUserProfileIfNeeded();
            gameObject.SetActive(false);
        }

        #region Listeners setup

        //Callbacks Update
        public void OnMusicVolumeSliderChange(float value)
        {
            settings.MusicVolume = value;
            SOLVEDEX.AppController.QueueMessage(new Minovo.Core.Systems.Audiomanager.AudioManagerMessage(new Minovo.Core.Systems.Audiomanager.Commands.SetVolumeMusicBySliderValue(value)));
        }

        public void OnSFXVolumeSliderChange(float value)
        {
            settings.SFXVolume = value;
            // Same flow as the music slider, but for the sound-effects volume.
            SOLVEDEX.AppController.QueueMessage(new Minovo.Core.Systems.Audiomanager.AudioManagerMessage(new Minovo.Core.Systems.Audiomanager.Commands.SetVolumeSfxBySliderValue(value)));
            
        }
        #endregion


    }
}
