/*
 * Single-button row for generic popups, created from the "GenericPopup_SingleButton_P" resource.
 * Create wires a click handler that can play a sound and then calls the caller's action. Escape
 * presses the button.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;


namespace SOLVEDEX
{
    public class GenericPopupSingleButtonController : MonoBehaviour, IPopupButtonController
    {
        [SerializeField]
        private Image buttonImage;


        private Button _button;
        private LocalizedTextPro _text;
        public void setFont(TMP_FontAsset font)
        {
            _text.Text.font = font;
        }

        public void SetButtonImage(Sprite newButtonSpite) {
            buttonImage.sprite = newButtonSpite;
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public static IPopupButtonController Create(AppController appController, Transform parent, string buttonText, UnityEngine.Events.UnityAction onButtonPressed)
        {
            GameObject prefab = Resources.Load<GameObject>("GenericPopup_SingleButton_P");
            GameObject obj = Instantiate(prefab, parent, false);

            GenericPopupSingleButtonController instance = obj.GetComponent<GenericPopupSingleButtonController>();
            // The Button must sit on the prefab root, and the label on a direct child named
            // "Text". Either lookup failing throws here.
            instance._button = instance.GetComponent<Button>();
            instance._button.onClick.AddListener(() => {


                // The Select sound plays unless popups are stacked over each other, or if the app
                // settings allow sounds while they overlap. The callback runs either way.
                if (!appController.PopupManager.IsStackOverlapping 
                    || appController.AppSettings.PlayButtonSoundWhilePopupOverlapping)
                {
                    Assets.GameAssets.Scripts.Context.Audio.Generic.GenericContext.SendPlayMessage(
                        Assets.GameAssets.Scripts.Context.Audio.Generic.GenericContext.SoundType.Select);
                }

                if (onButtonPressed != null)
                {
                    onButtonPressed();
                }
            });

            instance._text = instance._button.transform.Find("Text").GetComponent<LocalizedTextPro>();

            instance._text.SetTextId(buttonText);

            return instance;
        }

        private void OnGUI()
        {
            GUI.depth = (-1);
            Event e = Event.current;
            // Unlike the dual-button version, Escape always triggers this button and does not
            // check the held key state.
            if (e.isKey && e.type == EventType.KeyDown && e.keyCode == KeyCode.Escape)
            {
                this._button.onClick.Invoke();
                e.Use();
            }
        }
    }
}
