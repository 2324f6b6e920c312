/*
 * Fetches all player events. The first Execute marks the command Running and starts the request,
 * whose callback later sets Success or Failure. While it waits, repeated Execute calls go to the
 * base class.
 */
using MinoVo;

namespace SOLVEDEX
{
    public class GetAllEventsCommand : CommandBase
    {
        public override void Execute(IAppController appController)
        {
            if (CurrentStatus == CommandStatus.NotStarted)
            {
                CurrentStatus = CommandStatus.Running;
                var sjlAppController = appController as AppController;
                sjlAppController.PlayerComEventsManager.GetAllEvents(success =>
                    {
                        CurrentStatus = success ? CommandStatus.Success : CommandStatus.Failure;
                    });
            }
            else
            {
                base.Execute(appController);
            }
        }
    }
}
