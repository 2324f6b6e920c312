/*
 * Describes the AI lab game screen, which carries one level's text. The parameterless constructor
 * uses the first tutorial level and also clears the screen history. The string constructor keeps
 * the history.
 */
namespace SOLVEDEX
{
    public class AiLabGameScreenParams : ScreenParamsBase
    {
        public AiLabGameScreenParams()
        {
            // This reads the static AppController, so ScreenParamsBase.Setup must have run before
            // this constructor is called.
            LevelText = AppController.LevelManager.GetTutorialLevelTexts()[0];
            IsGameScreen = true;
            ClearScreenHistoryOnOpen = true;
            ScreenType = ScreenType.AiLabGameScreen;
        }

        public AiLabGameScreenParams(string levelText)
        {
            LevelText = levelText;
            IsGameScreen = true;
            ScreenType = ScreenType.AiLabGameScreen;
        }

        public string LevelText { get; private set; }
    }
}
