/*
 * Builds a popup view from a prefab loaded from Resources, then fills a lower message, an upper
 * message and up to two currency reward slots from the character's grade config. Create first sets
 * every reward label to zero and sets up the character image. It then picks the retire or the
 * completion rewards by the reward type string. Any exception inside the try block is logged, and
 * the partly filled controller is still returned. The finalizer passed in is kept and run later by
 * OnClose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Caldavel.Core.Extensions;

public class CharacterProgressContentController : SOLVEDEX.GenericPopupContentController {

    [SerializeField]
    private LocalizedTextPro[] _rewardsText;
    [SerializeField]
    private Image[] _rewardsImage;

    [SerializeField]
    private LocalizedTextPro _messageTextUpper;
    [SerializeField]
    private LocalizedTextPro _messageTextLower;

    [SerializeField]
    private CharacterImage _characterImage;

    private Action _finalizer;

    public const string Retired = "retired";
    public const string Complete = "complete";
    const string PrefabName = "CharacterProgressContent_P";

    public static CharacterProgressContentController Create<T>(SOLVEDEX.AppController app, SOLVEDEX.PopupManager manager, string lower, string upper, SOLVEDEX.Character character, string currencyRewardType, Action finalizer) where T : CharacterProgressContentController {
        var instantiatedPopupView = GameObject.Instantiate(Resources.Load<GameObject>(PrefabName));
        CharacterProgressContentController cont = instantiatedPopupView.GetComponent<CharacterProgressContentController>();

        cont._messageTextLower.Text.text = app.LocalizationManager.getLocalizedText(lower);
        cont._finalizer = finalizer;

        // Every label shows "0" first, so a slot with no matching currency, or one left when setup
        // fails, still shows zero.
        for (int i = 0; i < cont._rewardsText.Length; i++) {
            cont._rewardsText[i].Text.text = 0.ToString();
        }

        try {
            cont._characterImage.Setup(character.Uid, SOLVEDEX.CharacterPrefabType.UISkin);
            // The grade config is looked up by the grade's name in lower case.
            PBConfig.CharacterGradeConfig charGradeConfig = app.Config.GetFromDictionary<PBConfig.CharacterGradeConfig>(character.Grade.ToString().ToLower());
            var dict = new Dictionary<string, long>();

            switch (currencyRewardType) {
                case Retired:
                    dict = charGradeConfig.RetireReward.Currencies;
                    // The upper text is built only when the lower key is non-empty, reusing the
                    // lower variable to hold the localized upper text plus the level, for example
                    // "… : 5 / 20" for level 5 of 20.
                    if (!StringExtensions.IsNullOrEmpty(lower)) {
                        lower = app.LocalizationManager.getLocalizedText(upper) + " : ";
                        lower +=  string.Format("{0} / {1}", character.Level, character.MaxLevel);
                        cont._messageTextUpper.Text.text = lower;
                    }
                    break;
                case Complete:
                    cont._messageTextUpper.Text.text = app.LocalizationManager.getLocalizedText("CHARACTER_COMPLETION_POPUP_CONTENT_TITLE");
                    dict = charGradeConfig.CompleteReward.Currencies;
                    break;
                // An unknown type leaves dict as the empty dictionary, so no reward slot is
                // filled.
                default:
                    Debug.LogError("Bad currency reward type!");
                    break;
            }

            if (dict != null) {
                int maxRewards = 2;

                List<string> temp = dict.Keys.ToList<string>();
                // j caps the filled slots at maxRewards, so only slots 0 and 1 are written, each
                // at index i.
                for (int i = 0, j = 0; i < temp.Count; i++) {
                    if (j < maxRewards) {
                        // Retired takes keys in dictionary order. Any other type reverses the
                        // first min(count, 2) keys: with three keys, i = 0 reads key 1 and i = 1
                        // reads key 0.
                        string key = temp[currencyRewardType == Retired ? i : Math.Min(temp.Count, maxRewards) - 1 - i];
                        cont._rewardsText[i].Text.text = dict[key].ToString();
                        cont._rewardsImage[i].sprite = WalletManager.LoadCurrencySprite(key);
                        j++;
                    }
                }
            }
        } catch (Exception e) {
            Debug.LogError(e.Message);
        }

        return cont;
    }

    public void OnClose() {
        _finalizer.SafeInvoke();
    }
}
