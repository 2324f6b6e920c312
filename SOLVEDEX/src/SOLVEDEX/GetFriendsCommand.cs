/*
 * Loads the friend list through the social contacts manager. The first Execute starts the call and
 * marks the command Running, the callback sets Success or Failure, and later calls are handed to
 * the base class.
 */
using MinoVo;

namespace SOLVEDEX
{
    public class GetFriendsCommand : CommandBase
    {
        public override void Execute(IAppController appController)
        {
            if (CurrentStatus == CommandStatus.NotStarted)
            {
                CurrentStatus = CommandStatus.Running;
                var sjlAppController = appController as AppController;
                sjlAppController.SocialContactsManager.GetFriends(success =>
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
