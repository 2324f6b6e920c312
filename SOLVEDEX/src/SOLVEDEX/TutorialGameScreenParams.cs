/*
 * Describes the tutorial match screen. It captures all tutorial level texts at construction time
 * through the static AppController; the controller uses entries 0 and 1 for its two levels. As a
 * game screen, it turns off the UI camera, clears the history and stops music when shown.
 */
namespace SOLVEDEX
{
    using System.Collections.Generic;

    public class TutorialGameScreenParams : ScreenParamsBase
    {
        public TutorialGameScreenParams()
        {
            // This requires ScreenParamsBase.Setup to have run, and the returned list must hold at
            // least two level texts.
            TutorialLevelTexts = AppController.LevelManager.GetTutorialLevelTexts();
            ScreenType = ScreenType.TutorialGameScreen;
            ClearScreenHistoryOnOpen = true;
            IsGameScreen = true;
        }

        public List<string> TutorialLevelTexts { get; private set; }

        protected override bool IsRemoveMusic()
        {
            return true;
        }
    }
}
