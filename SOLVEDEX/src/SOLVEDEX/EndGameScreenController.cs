/*
 * Base end-of-match screen. Init counts the match, hides the two navigation buttons, runs the
 * streak reward step when the room's category and mode have a streak config, and may open a
 * level-up popup; the buttons slide in once the curtain is hidden. The first navigation press sets
 * a one-shot flag and shows a promotion popup whose chain link then opens the room selection or
 * main screen.
 */
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using DG.Tweening;
using PBConfig;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public abstract class EndGameScreenController : ScreenControllerBase<EndGameScreenParams>
    {
        /// <summary>
        /// Handed to the promotion popup; whatever result code it gets, it opens the arena room
        /// selection screen.
        /// </summary>
        private class PlayAgainConditionalChainLink : ApplicationWrapperBase
        {
            private readonly AppController _appController;

            public PlayAgainConditionalChainLink(AppController appController)
            {
                _appController = appController;
            }

            public override void ActionResultHandler(int result)
            {
                _appController.ScreensManager.ShowScreen(new ArenaRoomSelectionScreenParams());
            }
        }

        /// <summary>
        /// Like the play-again link, but any result opens the main screen.
        /// </summary>
        private class BackConditionalChainLink : ApplicationWrapperBase
        {
            private readonly AppController _appController;

            public BackConditionalChainLink(AppController appController)
            {
                _appController = appController;
            }
         
            public override void ActionResultHandler(int result)
            {
                _appController.ScreensManager.ShowScreen(new MainScreenParams());
            }
        }

        [SerializeField]
        private Button mainButton;

        [SerializeField]
        private Button playAgainButton;

        [SerializeField] protected StreakStickerProgressBar _strekProgressBar;
        [SerializeField] protected float waitForStreak;

        /// <summary>
        /// Set by the first play-again or back press; after that, presses of either button only
        /// play their sound.
        /// </summary>
        private bool _choiseMade;

        private void OnScoresShown()
        {
            mainButton.gameObject.SetActive(true);
            playAgainButton.gameObject.SetActive(true);

            // From() makes the tween start at y = -300 and move to the button's current position
            // over one second, with snapping to whole units.
            mainButton.transform.DOMoveY (-300f, 1f, true). From ();
            playAgainButton.transform.DOMoveY (-300f, 1f, true). From ();
        }

        public override void OnCurtainHidden()
        {
            OnScoresShown ();
        }

        protected override void Init()
        {
            PlayerStats.NumMatches++;

            mainButton.gameObject.SetActive(false);
            playAgainButton.gameObject.SetActive(false);

            var mode = AppController.LevelManager.GetSelectedRoomMode();
            var category = AppController.LevelManager.GetSelectedRoomCategory();
            var gameState = ScreenParams.GameState;
            // A null progress bar skips the streak step. The key is category and mode joined by an
            // underscore and lowercased, so category "Classic" with mode "Duel" checks
            // "classic_duel".
            if (_strekProgressBar != null && AppController.Config.Get<StreakRewardConfig>().Contains((category + "_" + mode).ToLower()))
            {
                var streakRewardsManager = new StreakRewardsManager(AppController, AppController.Config);
                // The end-of-game result is processed before the bar is set up, passing whether
                // the local player won.
                streakRewardsManager.ProcessGameEnd(gameState, gameState.IsWinner(gameState.GetLocalPlayer()));
                _strekProgressBar.Init(AppController, category, mode);
                // The streak change info appears waitForStreak seconds later; the coroutine stops
                // if this object is disabled or destroyed before then.
                StartCoroutine(ShowStreakChange(streakRewardsManager));
            }

            // The match's XP went past the end of the level the player had: show the new level.
            var own = ScreenParams.MatchResult.PlayerResults.Find(r => r.Uid == AppController.AccountManager.JKOProfile.uid);
            // No popup when the local uid is missing from the results. The level is read after the
            // match, and every PlayerLevelConfig whose Level matches opens its own popup.
            if (own != null && own.XpChangeDelta > AppController.PlayerGameManager.CurrentXP)
            {
                int level = AppController.PlayerGameManager.GetPlayerGame().CurrentLevel;
                foreach (PlayerLevelConfig levelConfig in AppController.Config.Get<PlayerLevelConfig>().Values)
                {
                    if (levelConfig.Level == level)
                    {
                        AppController.PopupManager.ShowLevelUpPopup(levelConfig, null);
                    }
                }
            }
        }

        private System.Collections.IEnumerator ShowStreakChange(StreakRewardsManager streakRewardsManager)
        {
            yield return new WaitForSeconds(waitForStreak);
            streakRewardsManager.TryShowStreakChangeInfo(null);
        }

        public void OnPlayAgainPressed()
        {
            // The sound plays before the guard, so repeated presses still sound.
            GenericContext.SendPlayMessage(GenericContext.SoundType.Select);

            if (_choiseMade) return;

            _choiseMade = true;

            AppController.PopupManager.ShowPromotionPopup(PromotionManager.Tags.PlayAgain.ToString(),
                new PlayAgainConditionalChainLink(AppController));
        }

        public void OnBackBtnPressed()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.RegularContentTap);

            if (_choiseMade) return;

            _choiseMade = true;

            AppController.PopupManager.ShowPromotionPopup(PromotionManager.Tags.BackToMainMenu.ToString(),
                new BackConditionalChainLink(AppController));
        }
    }
}
