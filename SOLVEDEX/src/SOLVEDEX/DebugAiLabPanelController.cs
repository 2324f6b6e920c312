namespace SOLVEDEX
{
    /// <summary>
    /// The debug screen's way into the AI lab: showing this panel opens the lab's level selection.
    /// </summary>
    public class DebugAiLabPanelController : DebugPanelController
    {
        public override void OnInit()
        {
            appController.ScreensManager.ShowScreen(new AiLabLevelSelectionScreenParams());
        }
    }
}
