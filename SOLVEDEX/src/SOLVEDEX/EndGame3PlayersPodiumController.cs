/*
 * Lays out a multi-slot podium on the end screen. Init fills one podium slot per player in order:
 * it shows the slot and sets up the character image or a skin override. The first player plays
 * Victory unless the match tied, and everyone else plays Lose. Init also tints the background and
 * tag and records which slot holds the local player. A rocket effect then starts, at once if the
 * object is active or later from OnEnable, and _animateRockets limits it to one run per Init.
 * After the effect, the local player's slot gets a level-up animation or a progress bar, plus a
 * max-level message whose button opens character selection.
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
    public class EndGame3PlayersPodiumController : MonoBehaviour
    {
        public struct PlayerData
        {
            public string playerName;
            public string tag;
            public string playerCharacterUid;
            public string playerSkinOverride;
            public int playerTier;
            public Color baseTintColor;
            public bool isLocal;
        }

        [Serializable]
        private class PodiumData
        {
            [SerializeField] public GameObject podium;
            [SerializeField] public TextMeshProUGUI tagText;
            [SerializeField] public CharacterImage characterAnchor;
            [SerializeField] public Transform FxAnchor;
            [SerializeField] public Transform ProgressBarAnchorTop;
            [SerializeField] public Image podiumBackgroundImage;

            [SerializeField] public TextMeshProUGUI PlayerName;
        }

        /// <summary>
        /// Indexed in step with playersData, so there must be at least as many podium slots as
        /// players. Slot 0 holds the first player and gets the effect.
        /// </summary>
        [SerializeField] private PodiumData[] podiums;
        [SerializeField] LmsMaxLevelMessage _tryAnotherButton;

        private AppController _appController;
        private Canvas _canvas;
        private PlayerData _playerData;
        private CharacterImage _localCharImage;
        private string _fxPrefabName;
        private int _podiumIndex;

        private bool _animateRockets;

        public void Init(PlayerData[] playersData, string fxPrefabName, AppController appController, Canvas canvas, bool isTie)
        {
            _appController = appController;
            _canvas = canvas;

            for (int i = 0; i < playersData.Length; i++) {
                PlayerData data = playersData[i];
                PodiumData podiumData = podiums[i];
                
                podiumData.podium.SetActive(true);
                
                if (String.IsNullOrEmpty(data.playerSkinOverride)) {
                    podiumData.characterAnchor.Setup(data.playerCharacterUid, CharacterPrefabType.UISkin, true, data.playerTier);
                }
                else {
                    podiumData.characterAnchor.SetupOverrideUiSkin(data.playerCharacterUid, data.playerSkinOverride);
                }

                // Slot 0 celebrates only when isTie is false. In a tie every player plays Lose.
                if (i == 0 && !isTie) {
                    podiumData.characterAnchor.SetAnimation(CharacterAnimation.Victory);
                    podiumData.characterAnchor.PlaySound("Victory");
                } else {
                    podiumData.characterAnchor.SetAnimation(CharacterAnimation.Lose);
                }



                podiumData.podiumBackgroundImage.color = data.baseTintColor;
                // A slot without tag text skips the tag entirely. An empty tag hides the tag's
                // parent, whose Image otherwise takes the tint color.
                if (podiumData.tagText != null) {
                    if (String.IsNullOrEmpty(data.tag)) {
                        podiumData.tagText.transform.parent.gameObject.SetActive(false);
                    } else {
                        podiumData.tagText.text = data.tag;
                        podiumData.tagText.transform.parent.GetComponent<Image>().color = data.baseTintColor;
                    }
                }
                
                // If several players are local, the last one is kept. If none is, _playerData
                // stays default with isLocal false, and InitProgressBar does nothing.
                if (playersData[i].isLocal) {
                    _playerData = playersData[i];
                    _localCharImage = podiumData.characterAnchor;
                    _podiumIndex = i;
                }

                podiumData.PlayerName.text = data.playerName;
            }


            _fxPrefabName = fxPrefabName;
            // The flag is set before the active check so that an inactive object starts the
            // coroutine from OnEnable once it is enabled, since Unity cannot start coroutines on
            // inactive objects.
            _animateRockets = true;
            if (isActiveAndEnabled)
            {
                StartCoroutine(StartRockets());
            }
        }

        private void OnEnable()
        {
            if (_animateRockets) {
                StartCoroutine(StartRockets());
            }
        }

        IEnumerator StartRockets()
        {
            // Cleared on entry, so a later OnEnable does not start a second run.
            _animateRockets = false;

            if (!String.IsNullOrEmpty(_fxPrefabName)) {
                GameObject fxGo = Instantiate<GameObject>(Resources.Load<GameObject>(_fxPrefabName));
                // The effect is always parented to the first slot's anchor, not the local player's
                // slot.
                fxGo.transform.SetParent(podiums[0].FxAnchor.transform, false);

                // With an effect, the bar waits 1.5 seconds. Without one, it appears at once.
                yield return new WaitForSeconds(1.5f);
                InitProgressBar();
            }
            else {
                InitProgressBar();
            }
        }

        private void InitProgressBar()
        {
            if (_playerData.isLocal) {
                Character character = _appController.CharactersManager.GetCharacter(_playerData.playerCharacterUid);
                int characterLevel = character.Level;
                int nextLevel = characterLevel + 1;
                int maxLevel = character.MaxLevel;
                
                bool winner = _podiumIndex == 0;

                // The level-up animation needs a canvas. With a null canvas, the plain bar is
                // shown even after a level-up.
                if (character.CurrentLevelCxpProgress.PreviouslyLeveledUp && _canvas != null) {

                    LevelUpAnimation.Instantiate(_appController, _canvas, character, podiums[_podiumIndex].ProgressBarAnchorTop, _localCharImage, winner ? CharacterAnimation.Victory : CharacterAnimation.Lose, 
                        () => {

                        // Checked inside the callback given to LevelUpAnimation. For example,
                        // Level 10 with MaxLevel 10 gives 11 > 10, so the max-level message is
                        // placed at the anchor's world position under this object.
                        if (nextLevel > maxLevel)
                        {
                            Vector3 newpos = podiums[_podiumIndex].ProgressBarAnchorTop.position;
                            InstantiateRetiredText(newpos, transform);
                        } });
                }
                else
                {
                    // The third argument is true when nextLevel exceeds MaxLevel.
                    CharacterLevelProgressBar cllb = CharacterLevelProgressBar.Instantiate(podiums[_podiumIndex].ProgressBarAnchorTop, _appController, nextLevel > maxLevel);

                    cllb.Setup(character, true);

                    if (nextLevel > maxLevel)
                    {
                            // Vector3.zero tells InstantiateRetiredText to attach the message
                            // under the bar's RetiredTextSpot without an explicit position.
                            InstantiateRetiredText(Vector3.zero, cllb.RetiredTextSpot);
                    }
                }

            }
        }
        private void InstantiateRetiredText(Vector3 pos, Transform parent)
        {
            // Vector3.zero acts as a marker, and the copy keeps its prefab placement under parent.
            // Any other value is used as a world position with no rotation.
            if (pos == Vector3.zero)
            {
                GameObject retire = Instantiate(_tryAnotherButton, parent).gameObject;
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

            // BackToMainMenu is set here, whereas the losing-team podium opens character selection
            // without setting it.
            args.BackToMainMenu = true;
            _appController.ScreensManager.ShowScreen(args);
        }

    }

}
