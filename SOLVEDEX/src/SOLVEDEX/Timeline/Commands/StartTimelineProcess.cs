/*
 * Command that starts a timeline process with fixed start and end timestamps when it is delivered.
 * It stores its arguments and passes them to the manager's five-argument StartProcess. That method
 * creates the process, records its state and replaces any process already held under the same uid.
 */
namespace SOLVEDEX.Timeline.Commands
{
    public class StartTimelineProcess : TimelineCommand
    {
        private readonly string _processUid;
        private readonly TimelineProcessType _processType;
        private readonly string _targetUid;
        private readonly double _startTime;
        private readonly double _endTime;

        public StartTimelineProcess(string processUid, TimelineProcessType processType, string targetUid, double startTime, double endTime)
        {
            _processUid = processUid;
            _processType = processType;
            _targetUid = targetUid;
            _startTime = startTime;
            _endTime = endTime;
        }

        public override void Execute(TimelineProcessManager instance)
        {
            instance.StartProcess(_processUid, _processType, _targetUid, _startTime, _endTime);
        }
    }
}
