/*
 * Fetches pending Facebook requests and turns each one into a command through the command factory.
 * The results are appended to the async command queue, so they run after this command and anything
 * already queued. The first Execute starts the fetch, and its callback sets the final status.
 */
using MinoVo;


namespace SOLVEDEX
{
    public class GetFacebookRequestsCommand : CommandBase
    {
        public override void Execute(IAppController appController)
        {
            if (CurrentStatus == CommandStatus.NotStarted)
            {
                CurrentStatus = CommandStatus.Running;
                var sjlAppController = appController as AppController;
                sjlAppController.AccountManager.FacebookManager.GetFacebookRequests(
                    requests =>
                    {
                        if (requests != null)
                        {
                            foreach (var reqData in requests)
                            {
                                // A type the factory does not map yields null, and that request is
                                // dropped.
                                var type = reqData["type"] as string;
                                var command = sjlAppController.CommandFactory.MakeCommnd(type, reqData);
                                if (command != null)
                                {
                                    sjlAppController.AsyncCommandManager.PushCmd(command);
                                }
                            }
                            CurrentStatus = CommandStatus.Success;
                        }
                        else
                        {
                            // A null result means the fetch failed; an empty collection still
                            // counts as Success.
                            CurrentStatus = CommandStatus.Failure;
                        }
                    }
                );
            }
            else
            {
                base.Execute(appController);
            }
        }
    }
}
