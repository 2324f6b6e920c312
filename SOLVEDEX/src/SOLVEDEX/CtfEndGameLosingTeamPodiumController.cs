/*
 * Builds the end-screen podium for a losing team. Create instantiates the podium prefab from
 * Resources and sets the localized team name. For each player it places that character's UI prefab
 * on the matching anchor, plays its Lose animation and tints the slots whose names start with T_
 * in the team color. For the local player it shows either a level progress bar or, when the
 * character is at max level and did not just level up, the try-another button.
 * GoToCharacterSelectionScreen opens character selection through the stored AppController.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Minovo.Core.Extensions.Unity;
using PBConfig;
using Spine;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class CtfEndGameLosingTeamPodiumController : MonoBehaviour
    {
        [SerializeField] protected TextMeshProUGUI teamName;
        [SerializeField] protected Image standColor;
        [SerializeField] protected List<Transform> playersAnchor;
        [SerializeField] private Transform _progressBarAnchor;
        [SerializeField] private GameObject _tryAnotherButton;

        private AppController _appController;


        /// <summary>
        /// Players are indexed in step with playersAnchor, so there must be at least as many
        /// anchors as players, or the list indexer throws.
        /// </summary>
        public static CtfEndGameLosingTeamPodiumController Create(string teamName, Color teamColor, List<Player> players, AppController appController) {
            GameObject go = Instantiate(Resources.Load("CtfEndScreenLosingTeamPodium")) as GameObject;
            CtfEndGameLosingTeamPodiumController controller = go.GetComponent<CtfEndGameLosingTeamPodiumController>();
            controller._appController = appController;
            controller.teamName.text = appController.LocalizationManager.getLocalizedTextWithArgs("TEAM_NAME_LOST", teamName);

            var characters = appController.Config.Get<CharacterConfig>();
            for (int i = 0; i < players.Count; i++) {
                var playerSkin = players[i].CharacterUid;
                // Finds the config whose Uid equals the player's CharacterUid. A player with no
                // match gets no figure on the podium, but a local one still gets the progress bar
                // step below.
                var character = characters.Values.OfType<CharacterConfig>().Where(x => x.Uid == playerSkin).FirstOrDefault();

                if (null != character) {
                    GameObject characterGo = Instantiate(Resources.Load<GameObject>(character.UIPrefab));
                    // Passing false keeps the prefab's local position, rotation and scale under
                    // the anchor instead of its world placement.
                    characterGo.transform.SetParent(controller.playersAnchor[i], false);

                    var skeletonGraphic = characterGo.GetComponent<SkeletonGraphic>();
                    SetAnimation(skeletonGraphic, "Lose");

                    // Only red, green and blue are overwritten, so each T_ slot keeps its own
                    // alpha.
                    foreach (Slot slot in skeletonGraphic.Skeleton.Slots) {
                        var slotName = slot.Data.Name;
                        if (slotName.StartsWith("T_")) {
                            slot.r = teamColor.r;
                            slot.g = teamColor.g;
                            slot.b = teamColor.b;
                        }
                    }
                }

                //progress bar
                if (players[i].IsLocal) {
                    controller.InitProgressBar(players[i].CharacterUid, appController);
                }
            }
            controller.standColor.color = teamColor;

            return controller;
        }

        private static void SetAnimation(SkeletonGraphic skeletonGraphic, string animation)
        {
            // Checks that the animation exists before playing it, so a skin without it only logs a
            // warning. When it exists, it loops on track 0.
            bool hasBanAnimation = skeletonGraphic.SkeletonData.animations.Any(anim => anim.Name == animation);
            if (hasBanAnimation) {
                skeletonGraphic.AnimationState.SetAnimation(0, animation, true);
            } else {
                Debug.LogWarning("Can not find animation " + animation + " in " + skeletonGraphic.gameObject.name);
            }
        }

        private void InitProgressBar(string playerId, AppController app)
        {
            Character character = app.CharactersManager.GetCharacter(playerId);
            int characterLevel = character.Level;
            int nextLevel = characterLevel + 1;
            int maxLevel = character.MaxLevel;
            // Example: Level 10 with MaxLevel 10 gives nextLevel 11 > 10. If the character did not
            // just level up, the try-another button is shown instead of a bar and the method
            // returns.
            if (nextLevel > maxLevel && !character.CurrentLevelCxpProgress.PreviouslyLeveledUp) {
                _tryAnotherButton.SetActive(true);
                return;
            }

            // The third argument is always false here, whereas the other podium controllers pass
            // whether nextLevel exceeds MaxLevel.
            CharacterLevelProgressBar progressBar = CharacterLevelProgressBar.Instantiate(_progressBarAnchor, _appController, false);
            progressBar.Setup(character, true);
            // Moving the anchor to the last sibling makes the bar render above its siblings in the
            // UI.
            _progressBarAnchor.SetAsLastSibling();
        }

        public void GoToCharacterSelectionScreen() {
            CharacterSelectionScreenParams args = new CharacterSelectionScreenParams();
            _appController.ScreensManager.ShowScreen(args);
        }
    }
}
