/*
 * Runs child commands one after another. Each Execute ticks the current child until it leaves
 * NotStarted or Running, and a later call moves to the next one. After the last child it becomes
 * Success, or Failure if any child failed; a failed child does not stop the ones after it.
 */
using System.Collections.Generic;

namespace MinoVo
{
    public class CommandsSequence : CommandBase
    {
        private int _currentCommandIndex;
        private readonly List<CommandBase> _compositeCommands = new List<CommandBase>();

        public void AddCommand(CommandBase cmd) { _compositeCommands.Add(cmd); }

        public override void Execute(IAppController appController)
        {
            if (_compositeCommands.Count == 0)
            {
                CurrentStatus = CommandStatus.Success;
                return;
            }
            var cmd = _compositeCommands[_currentCommandIndex];
            var status = cmd.CurrentStatus;
            if (status == CommandStatus.Running || status == CommandStatus.NotStarted)
            {
                cmd.Execute(appController);
            }
            else
            {
                // Advancing uses up a whole call. With two children that each finish on their
                // first tick, call 1 ticks child 0, call 2 moves to 1, call 3 ticks child 1, and
                // call 4 moves to 2 and reports Success.
                _currentCommandIndex = _currentCommandIndex + 1;
            }

            if (_currentCommandIndex < _compositeCommands.Count)
            {
                CurrentStatus = CommandStatus.Running;
            }
            else
            {
                CurrentStatus = CommandStatus.Success;
                foreach (var subCmd in _compositeCommands)
                {
                    if (subCmd.CurrentStatus != CommandStatus.Failure)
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
