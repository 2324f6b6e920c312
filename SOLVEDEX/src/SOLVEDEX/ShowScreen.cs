/*
 * A screens-manager command that, when executed, asks the given ScreensManager to show the screen
 * described by its stored parameters.
 */
namespace SOLVEDEX
{
    public class ShowScreen : ScreensManagerCommand
    {
        private readonly ScreenParamsBase _config;
        public ShowScreen(ScreenParamsBase config)
        {
            _config = config;
        }
        public override void Execute(ScreensManager instance)
        {
            instance.ShowScreen(_config);
        }

    }
}
