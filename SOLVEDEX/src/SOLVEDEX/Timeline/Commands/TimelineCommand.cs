/*
 * Base for actions that a TimelineMessage runs against the TimelineProcessManager.
 */
namespace SOLVEDEX.Timeline.Commands
{
    public abstract class TimelineCommand
    {
        public abstract void Execute(TimelineProcessManager instance);
    }
}
