/*
 * Builds one player's podium on the end screen. Create loads the prefab and fills the name,
 * position number, tag and tint. It sets up the character with Victory or Lose, triggers Shine for
 * first place, and keeps the canvas and character id only for the local player. On Start, a
 * coroutine spawns the optional effect and waits two seconds. Then, for the local player, it sizes
 * the above-character anchor from a ProgressBarRect and shows a level-up animation or a progress
 * bar, with a max-level message linking to character selection. The position label stays hidden
 * until ShowPosition is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Minovo.Core.Extensions.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class EndGamePlayerPodiumController : MonoBehaviour
    {
        public TextMeshProUGUI nameText;
        public TextMeshProUGUI positionValueText;
        public TextMeshProUGUI positionNameText;
        public TextMeshProUGUI tagText;
        public CharacterImage characterAnchor;
        public Image podiumBackgroundImage;
        [SerializeField] Transform FxAnchor;
        [SerializeField] private Transform _aboveCharacterAnchor;
        [SerializeField] private LmsMaxLevelMessage _tryAnotherButton;
        [SerializeField] private Transform _belowCharacterAnchor;

        private Animator animator;
        private AppController _appController;
        private Canvas _canvas;
        private ProgressBarRect _progressBarRect;
        private string _playerId;
        private string fxPrefabName;
        private bool _animStarted;
        private bool _winner;
        private bool _isLocal;
        private int playerPosition;

        public static EndGamePlayerPodiumController Create(string playerName, int playerPosition, string playerTag,
            string playerCharacterUid, string playerSkinOverride, int playerTier, Color baseTintColor, string fxPrefabName, AppController appController, bool isLocal, Canvas canvas, ProgressBarRect progressBarRect, bool winner = true)
        {
            GameObject go = Instantiate(Resources.Load("EndScreenPlayerPodium")) as GameObject;
            EndGamePlayerPodiumController controller = go.GetComponent<EndGamePlayerPodiumController>();
            controller._appController = appController;

            controller.nameText.text = playerName;
            controller.positionValueText.text = playerPosition.ToString();
            // Example: position 2 looks up the key POSITION_2_SUPER_UPPER.
            controller.positionNameText.text = appController.LocalizationManager.getLocalizedText($"POSITION_{playerPosition}_SUPER_UPPER");
            controller.fxPrefabName = fxPrefabName;
            controller._winner = winner;
            controller._progressBarRect = progressBarRect;
            controller._isLocal = isLocal;
            controller.playerPosition = playerPosition;

            controller.positionNameText.transform.parent.gameObject.SetActive(false);
            
            if (String.IsNullOrEmpty(playerSkinOverride)) {
                controller.characterAnchor.Setup(playerCharacterUid, CharacterPrefabType.UISkin, true, playerTier);
            } else {
                controller.characterAnchor.SetupOverrideUiSkin(playerCharacterUid, playerSkinOverride);
            }

            if (winner) {
                controller.characterAnchor.SetAnimation(CharacterAnimation.Victory);
                controller.characterAnchor.PlaySound("Victory");
            } else {
                controller.characterAnchor.SetAnimation(CharacterAnimation.Lose);
            }
            

            controller.podiumBackgroundImage.color = baseTintColor;

            if (string.IsNullOrEmpty(playerTag)) {
                controller.tagText.transform.parent.gameObject.SetActive(false);
            }
            else {
                controller.tagText.text = playerTag;
                controller.tagText.transform.parent.GetComponent<Image>().color = baseTintColor;
            }
            
            // animator is already set here because Awake runs during Instantiate on an active
            // prefab.
            if (playerPosition == 1)
            {
                controller.animator.SetTrigger("Shine");
            }
            // Non-local podiums keep _canvas and _playerId null, and InitProgressBar returns early
            // for them through _isLocal.
            if (isLocal) {
                controller._canvas = canvas;
                controller._playerId = playerCharacterUid;
            }
            return controller;
        }

        private void Awake()
        {
            animator = GetComponent<Animator>();
        }

        private void Start()
        {
            // StartRockets sets _animStarted on entry, so this check lets only one run begin.
            if (!_animStarted) {
                StartCoroutine(StartRockets());
            }
        }

        IEnumerator StartRockets()
        {
            _animStarted = true;

            if (!string.IsNullOrEmpty(fxPrefabName)) {
                GameObject fxGo = Instantiate<GameObject>(Resources.Load<GameObject>(fxPrefabName));
                fxGo.transform.SetParent(FxAnchor.transform, false);

                // The bar waits two seconds after the effect spawns. With no effect name, it
                // appears at once.
                yield return new WaitForSeconds(2);
                InitProgressBar();
            }
            else {
                InitProgressBar();
            }
        }

        public void ShowPosition()
        {
            positionNameText.transform.parent.gameObject.SetActive(true);
        }

        /// <summary>
        /// Only slots whose names start with T_ change, and only their RGB, so alpha is kept.
        /// Requires a SkeletonGraphic on the characterAnchor object.
        /// </summary>
        public void TintCharacterSkin(Color color)
        {
            var skele = characterAnchor.GetComponent<Spine.Unity.SkeletonGraphic>();

            foreach (var slot in skele.Skeleton.Slots) {
                var slotName = slot.Data.Name;
                if (slotName.StartsWith("T_")) {
                    slot.r = color.r;
                    slot.g = color.g;
                    slot.b = color.b;
                }
            }
        }

        private void InitProgressBar()
        {
            if (!_isLocal) {
                return;
            }

            Character character = _appController.CharactersManager.GetCharacter(_playerId);
            int characterLevel = character.Level;
            int nextLevel = characterLevel + 1;
            int maxLevel = character.MaxLevel;

            // The above-character anchor is moved and resized from the supplied ProgressBarRect
            // before anything is attached, even when the bar later goes below the character.
            RectTransform progressBarRectRectTransform = _aboveCharacterAnchor.GetComponent<RectTransform>();
            
            progressBarRectRectTransform.anchoredPosition = _progressBarRect.Position;
            progressBarRectRectTransform.sizeDelta = _progressBarRect.Size;

            if (character.CurrentLevelCxpProgress.PreviouslyLeveledUp && _canvas != null)
            {
                // Positions 1 to 3 use the anchor above the character, and positions 4 and up use
                // the one below.
                LevelUpAnimation.Instantiate(_appController, _canvas, character,
                    playerPosition < 4 ? _aboveCharacterAnchor : _belowCharacterAnchor,
                    characterAnchor, _winner ? CharacterAnimation.Victory : CharacterAnimation.Lose, () => {

                    // Checked inside the callback given to LevelUpAnimation. For example, Level 5
                    // with MaxLevel 5 gives 6 > 5, so the message is placed at the chosen anchor's
                    // world position under this podium.
                    if (nextLevel > maxLevel)
                    {
                        InstantiateRetiredText((playerPosition < 4 ? _aboveCharacterAnchor : _belowCharacterAnchor).position, transform);
                    }
                });
            }
            else
            {
                CharacterLevelProgressBar cllb = null;
                // The third argument is true when nextLevel exceeds MaxLevel.
                cllb = CharacterLevelProgressBar.Instantiate(playerPosition < 4 ? _aboveCharacterAnchor : _belowCharacterAnchor, _appController, nextLevel > maxLevel);

                cllb.Setup(character, true);

                if (nextLevel > maxLevel)
                {
                    // Vector3.zero tells InstantiateRetiredText to attach the message under the
                    // bar's RetiredTextSpot.
                    InstantiateRetiredText(Vector3.zero, cllb.RetiredTextSpot);
                }
            }

        }
        private void InstantiateRetiredText(Vector3 pos, Transform parent)
        {
            // Vector3.zero acts as a marker for local placement under parent. Any other value is a
            // world position with identity rotation.
            if(pos == Vector3.zero)
            {
                GameObject retire = Instantiate(_tryAnotherButton, parent, false).gameObject;
                retire.GetComponent<LmsMaxLevelMessage>().InitButtonAction(GoToCharacterSelectionScreen);
            }
            else
            {
                GameObject retire = Instantiate(_tryAnotherButton, pos, Quaternion.identity, parent).gameObject;
                retire.GetComponent<LmsMaxLevelMessage>().InitButtonAction(GoToCharacterSelectionScreen);
            }

        }
        public void GoToCharacterSelectionScreen()
        {
            CharacterSelectionScreenParams args = new CharacterSelectionScreenParams();

            args.BackToMainMenu = true;
            _appController.ScreensManager.ShowScreen(args);
        }

    }
}
