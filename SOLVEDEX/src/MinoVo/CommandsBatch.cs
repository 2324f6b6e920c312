/*
 * Runs all child commands side by side. Each Execute ticks every child that is still NotStarted or
 * Running, and the batch stays Running while any child did. When none remain active it becomes
 * Success, or Failure if any child failed.
 */
using System.Collections.Generic;

namespace MinoVo
{
    public class CommandsBatch : CommandBase
    {
        private readonly List<CommandBase> _compositeCommands = new List<CommandBase>();

        public void AddCommand(CommandBase cmd) { _compositeCommands.Add(cmd); }

        public override void Execute(IAppController appController)
        {
            var needRunningState = false;
            for (var i = 0; i < _compositeCommands.Count; ++i)
            {
                var cmd = _compositeCommands[i];
                var status = cmd.CurrentStatus;
                if (status != CommandStatus.NotStarted && status != CommandStatus.Running)
                {
                    continue;
                }

                needRunningState = true;
                cmd.Execute(appController);
            }

            // Status is decided from the children's state before this tick's calls, so the batch
            // reaches Success one Execute call after its last child finishes. An empty batch
            // succeeds at once.
            if (needRunningState)
            {
                CurrentStatus = CommandStatus.Running;
            }
            else
            {
                CurrentStatus = CommandStatus.Success;
                foreach (var cmd in _compositeCommands)
                {
                    if (cmd.CurrentStatus != CommandStatus.Failure)
                    {
                        continue;
                    }
                    CurrentStatus = CommandStatus.Failure;
                    break;
                }
            }
        }
    }
}
