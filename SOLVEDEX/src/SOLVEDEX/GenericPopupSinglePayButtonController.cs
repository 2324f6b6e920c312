/*
 * Single button for generic popups that also shows a price, made from the
 * "GenericPopup_SinglePayButton_P" resource. Create wires the click, sets the localized label, and
 * shows one price chosen from the price dictionary. The click handler follows the same rules as
 * the plain single button.
 */
using TMPro;

using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class GenericPopupSinglePayButtonController : MonoBehaviour, IPopupButtonController
    {
        [SerializeField]
        private CoinOrGem _coinOrGem;
        [SerializeField]
        private TextMeshProUGUI priceText;
        [SerializeField]
        private Image buttonImage;

        private Button _button;
        private LocalizedTextPro _text;


        public void setFont(TMP_FontAsset font)
        {
            _text.Text.font = font;
        }

        public void SetButtonImage(Sprite newButtonSpite)
        {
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

        public static IPopupButtonController Create(
            AppController appController,
            Transform parent,
            string buttonText,
            System.Collections.Generic.Dictionary<string, long> price,
            UnityEngine.Events.UnityAction onButtonPressed)
        {

            var prefab = Resources.Load("GenericPopup_SinglePayButton_P");
            var obj = Instantiate(prefab, parent, false) as GameObject;
            var instance = obj.GetComponent<GenericPopupSinglePayButtonController>();
            instance._button = instance.GetComponent<Button>();
            // The Select sound plays unless popups are stacked over each other, or if the app
            // settings allow sounds while they overlap. The callback runs either way.
            instance._button.onClick.AddListener(() => {

                if (!appController.PopupManager.IsStackOverlapping
                    || appController.AppSettings.PlayButtonSoundWhilePopupOverlapping)
                {
                    Assets.GameAssets.Scripts.Context.Audio.Generic.GenericContext.SendPlayMessage(Assets.GameAssets.Scripts.Context.Audio.Generic.GenericContext.SoundType.Select);
                }

                if (onButtonPressed != null)
                {
                    onButtonPressed();
                }
            });

            instance._text = instance._button.transform.Find("Text").GetComponent<LocalizedTextPro>();

            instance._text.SetTextId(buttonText);

            // A missing key counts as 0. Any entries besides "regular" and "premium" are ignored.
            long rpice = price.ContainsKey("regular") ? price["regular"] : 0;
            long ppice = price.ContainsKey("premium") ? price["premium"] : 0;
            // The regular price wins whenever it is positive. For example, {regular: 100, premium:
            // 50} shows 100 with isRegular true. {premium: 50} shows 50 with isRegular false. An
            // empty dictionary shows "0" on the premium side.
            bool isRegular = rpice > 0;

            // The same flag decides both the currency shown by _coinOrGem and the number shown
            // below, so the two always agree.
            instance._coinOrGem.Init(isRegular);

            instance.priceText.text = isRegular ? rpice.ToString() : ppice.ToString();

            return instance;
        }
    }
}
