/*
 * Ends a running timeline process at once, applying its effect. GetProcess yields null for unknown
 * or already ended uids, and those are ignored.
 */
namespace SOLVEDEX.Timeline.Commands
{
    public class StopProcess : TimelineCommand
    {
        private readonly string _procesUid;

        public StopProcess(string procesUid)
        {
            _procesUid = procesUid;
        }

        public override void Execute(TimelineProcessManager instance)
        {
            var process = instance.GetProcess(_procesUid);
            process?.EndProcess();
        }
    }
}
