/*
 * Quick-message panel. Init fills the labels from the mode's configured messages and wires each
 * button to raise OnSendMessage with its index, then toggle the button list. The panel hides
 * itself when no helper is given or the mode has fewer than four messages.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using PBConfig;
using Assets.GameAssets.Scripts.Context.Audio.Generic;

namespace SOLVEDEX
{
    public class InGameMessagesPanel : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI[] messages;
        [SerializeField] private Button[] buttons;
        [SerializeField] private GameObject buttonsParent;

        public Action<int> OnSendMessage;
        
        private AppController _appController;

        /// <summary>
        /// Toggles the button list; the popup sound plays only when it opens, and only after Init
        /// has set the controller.
        /// </summary>
        public void OnOpenMessagesClicked()
        {
            buttonsParent.SetActive(!buttonsParent.activeSelf);
            
            if (_appController != null && buttonsParent.activeSelf)
            {
                GenericContext.SendPlayMessage(GenericContext.SoundType.Popup);
            }
        }
        
        public void Init(AppController appController, GameMode mode, InGameMessagesHelper messageHelper)
        {
            if (messageHelper == null)
            {
                gameObject.SetActive(false);
                return;
            }
            
            _appController = appController;
            
            List<InGameMessageConfig> modeMessages = messageHelper.GetMessagesForGameMode(mode);
            
            int idx = 0;
            // Four messages is the minimum, but the loop walks every label and uses the same index
            // into modeMessages and buttons. For example, five labels with only four messages
            // would index past the list.
            if (modeMessages != null && modeMessages.Count >= 4)
            {
                foreach (TextMeshProUGUI text in messages)
                {
                    // Copied so each button's lambda captures its own index, not the shared
                    // counter.
                    int currentIdx = idx;
                    InGameMessageConfig config = modeMessages[idx];
                    // Labels of non-text message types keep whatever text the prefab gives them.
                    if (config.Type == (int)InGameMessagesType.Text)
                    {
                        text.text = _appController.LocalizationManager.getLocalizedText(config.Message);    
                    }
                    // AddListener adds to existing listeners, so a second Init would make each
                    // button fire twice.
                    buttons[idx].onClick.AddListener(() =>
                    {
                        OnSendMessage?.Invoke(currentIdx);
                        OnOpenMessagesClicked();
                    });
                    idx++;
                }
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }
}
