/*
 * Shows one special ability: its item image, name, unlock-level text and a locked overlay, plus an
 * info button that opens a speech bubble describing it. Instantiate loads the panel prefab from
 * Resources under an anchor. Init then fills it, or shows a placeholder image and a "none" label
 * when there is no ability or ability config. The info button handler later uses the stored app
 * controller and ability info.
 */
using Minovo.Core.Extensions.Unity;
using PBConfig;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class CharacterAbilityItemPanel : MonoBehaviour
    {
        [SerializeField] private Transform _imageHolder;
        [SerializeField] private Button _infoButton;
        [SerializeField] private LocalizedTextPro _infoButtonText;
        [SerializeField] private TextMeshProUGUI _lvlText;
        [SerializeField] private GameObject _lockedGroup;

        private AppController _appController;
        private SpecialAbilityInfo _abilityInfo;

        public static CharacterAbilityItemPanel Instantiate(Transform anchor)
        {
            // Passing false for worldPositionStays keeps the prefab's local layout under the
            // anchor.
            GameObject go = Instantiate(Resources.Load<GameObject>("AbilityItemPanel"), anchor, false);

            return go.GetComponent<CharacterAbilityItemPanel>();
        }

        public void Init(AppController appController, SpecialAbilityInfo abilityInfo)
        {
            this._appController = appController;

            // Handle null ability:
            if (abilityInfo == null || abilityInfo.AbilityItemConfg == null)
            {
                InitNullAbility();
                return;
            }

            this._abilityInfo = abilityInfo;

            InitImage(abilityInfo.AbilityItemConfg);

            this._infoButtonText.SetTextId(abilityInfo.AbilityItemConfg.LocalizedNameId);
            // Builds the unlock-level text from the "ABILITY_UNLOCK_LVL" key, with the unlock
            // level as its argument.
            var lvlUnlock = appController.LocalizationManager.getLocalizedTextWithArgs("ABILITY_UNLOCK_LVL",
                abilityInfo.LevelToUnlock);
            this._lvlText.text = lvlUnlock;

            this._infoButton.ReplaceOnClick(OnInfoButton);

            // The locked overlay follows the ability's IsLocked flag.
            this._lockedGroup.SetActive(abilityInfo.IsLocked);
        }

        private void InitNullAbility()
        {
            // Old children are destroyed first, so only the placeholder remains in the holder.
            this._imageHolder.DestroyChildren();

            var go = Instantiate(Resources.Load("UIEquipmentSkinNull")) as GameObject;
            go.transform.SetParent(this._imageHolder, false);

            this._lockedGroup.gameObject.SetActive(false);
            this._infoButtonText.SetTextId("TEXT_NONE");
        }

        private void InitImage(EquipmentItemConfig config)
        {
            // Clearing the holder before adding the config's UI prefab keeps a single image when
            // Init runs again.
            _imageHolder.DestroyChildren();

            var go = Instantiate(Resources.Load(config.UIPrefab)) as GameObject;
            go.transform.SetParent(this._imageHolder, false);
        }

        private void OnInfoButton()
        {
            var localizedDescription =
                this._appController.LocalizationManager.getLocalizedText(_abilityInfo.AbilityItemConfg
                    .LocalizedDescriptionId);

            // For a locked ability, a blank line and the "REQUIRES_LEVEL" text, formatted with the
            // unlock level, are appended to the description.
            if (this._abilityInfo.IsLocked)
            {
                localizedDescription += "\n\n" +
                                        string.Format(this._appController.LocalizationManager.getLocalizedText(
                                            "REQUIRES_LEVEL"), _abilityInfo.LevelToUnlock);
            }

            // The bubble is anchored to the image holder, cast to RectTransform.
            this._appController.SpeechBubble.Init(_imageHolder as RectTransform, localizedDescription, false);
        }
    }
}
