/*
 * Shows a mode-rules display during the battle's initial pause. Init loads a prefab chosen by game
 * mode and parents it under the HUD. Each Render call forwarded by HUDController passes the
 * remaining pause time while the pause lasts, then destroys the display on the first render after
 * it ends. Modes without a prefab get no display, and Render then does nothing.
 */
using SOLVEDEX;
using UnityEngine;

namespace SOLVEDEX
{
    /// <summary>
    /// Game mode rules display HUD element. It should display current game mode rules in the beginning of the battle.
    /// </summary>
    [RequireComponent(typeof(HUDController))]
    public class GameModeDisplayHUD : MonoBehaviour
    {
        /// <summary>
        /// This is null before Init, for modes without a prefab, and after the display has been
        /// destroyed.
        /// </summary>
        private GameModeDisplayController gameModeDisplay;
        private AppController _appController;

        public void Init(AppController appController, GameState state)
        {
            _appController = appController;

            var gameMode = state.gameMode.GetGameMode();
            string prefabName = GetGameModeDisplayPrefabName(gameMode);
            if (!string.IsNullOrEmpty(prefabName))
            {
                var prefab = Resources.Load<GameObject>(prefabName);
                gameModeDisplay = Instantiate(prefab).GetComponent<GameModeDisplayController>();
                gameModeDisplay.transform.SetParent(transform, false);

                gameModeDisplay.Init(_appController, state.gameMode);
            }
        }

        public void Render(GameState state)
        {
            bool isNeedToRenderDisplayInitPausedTime = state.IsInInitialPause();
            if (isNeedToRenderDisplayInitPausedTime)
            {
                if (gameModeDisplay != null)
                {
                    gameModeDisplay.Render(state.gameMode, state.RemainingPauseTime());
                }
            }
            else
            {
                if (gameModeDisplay != null)
                {
                    // The reference is nulled after destruction, so later renders skip the
                    // display.
                    Destroy(gameModeDisplay.gameObject);
                    gameModeDisplay = null;
                }
            }
        }

        private string GetGameModeDisplayPrefabName(GameMode gameMode)
        {
            // Only LastManStanding, HotPotato, Deathmatch and TeamCaptureTheFlag have displays.
            // TeamFootball, CollectItems, Tutorial and any other mode return null.
            switch (gameMode)
            {
                case GameMode.LastManStanding:
                    return "GameModeDisplayLMS";
                case GameMode.HotPotato:
                    return "GameModeDisplayHP";
                case GameMode.Deathmatch:
                    return "GameModeDisplayDM";
                case GameMode.TeamCaptureTheFlag:
                    return "GameModeDisplayCTF";
                default:
                    return null;
            }
        }
    }
}
