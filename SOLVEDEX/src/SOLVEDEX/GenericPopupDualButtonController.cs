/*
 * Two-button row for generic popups. Create picks the normal or inverted prefab, instantiates it
 * under a parent and wires each button. A button plays its sound, then reports index 0 or 1 to a
 * single callback. The Escape key presses whichever button was marked as cancel.
 */
using Assets.GameAssets.Scripts.Context.Audio.Generic;

using TMPro;

using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class GenericPopupDualButtonController : MonoBehaviour, IPopupButtonController
    {
        [SerializeField]
        private Button button1;

        [SerializeField]
        private Button button2;

        /// <summary>
        /// Looked up in Create, so setFont works only on instances made through Create.
        /// </summary>
        private LocalizedTextPro text1;
        private LocalizedTextPro text2;
        private int cancelButtonIndex;

        public void setFont(TMP_FontAsset font)
        {
            text1.Text.font = font;
            text2.Text.font = font;

        }

        public void SetButtonImage(Sprite newButtonSpite)
        {
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public static IPopupButtonController Create(AppController appController, Transform parent, string button1Name, string button2Name, int cancelButtonIndex, UnityEngine.Events.UnityAction<int> onButtonPressed, bool buttonsInverted)
        {
            // The inverted prefab is a separate asset. Both are expected to carry this component
            // with button1 and button2 assigned.
            string popupName = buttonsInverted ? "GenericPopup_DualButtonInv_P" : "GenericPopup_DualButton_P";
            GameObject obj = Instantiate(Resources.Load(popupName), parent, false) as GameObject;

            GenericPopupDualButtonController instance = obj.GetComponent<GenericPopupDualButtonController>();

           

            instance.button1.onClick.AddListener(() => {

                // A click sound plays unless popups are stacked over each other, or if the app
                // settings allow sounds while they overlap. The callback runs either way.
                if (!appController.PopupManager.IsStackOverlapping 
                    || appController.AppSettings.PlayButtonSoundWhilePopupOverlapping)
                {
                    // The first button uses the Select sound and the second the RegularContentTap
                    // sound.
                    GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
                }

                if (onButtonPressed != null)
                {
                    onButtonPressed(0);
                }
            });

            instance.button2.onClick.AddListener(() => {

                if (!appController.PopupManager.IsStackOverlapping
                     || appController.AppSettings.PlayButtonSoundWhilePopupOverlapping)
                {
                    GenericContext.SendPlayMessage(GenericContext.SoundType.RegularContentTap);
                    
                }

                if (onButtonPressed != null)
                {
                    onButtonPressed(1);
                }
            });



            instance.text1 = instance.button1.GetComponentInChildren<LocalizedTextPro>();
            instance.text2 = instance.button2.GetComponentInChildren<LocalizedTextPro>();
            

            instance.text1.SetTextId(button1Name);
            instance.text2.SetTextId(button2Name);
            // Valid values are 0 and 1. With any other value Escape does nothing here but is still
            // consumed.
            instance.cancelButtonIndex = cancelButtonIndex;

            return instance;
        }

        private void OnGUI()
        {
            // A lower depth means this OnGUI handles events ahead of others, so the popup in front
            // sees Escape first.
            GUI.depth = (-1);
            Event e = Event.current;
            if (e.isKey && e.type == EventType.KeyDown && e.keyCode == KeyCode.Escape)
            {
                // Requires Escape to still be held according to the input system as well as the
                // GUI event. The event is used even when no button fires, so nothing behind the
                // popup also reacts to that Escape.
                if (Input.GetKey(KeyCode.Escape))
                {
                    if (cancelButtonIndex == 0)
                    {
                        this.button1.onClick.Invoke();
                    }
                    else if (cancelButtonIndex == 1)
                    {
                        this.button2.onClick.Invoke();
                    }
                }
                e.Use();
            }
        }
    }
}
