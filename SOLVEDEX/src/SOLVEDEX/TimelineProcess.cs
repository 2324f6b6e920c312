/*
 * Runtime handle for a timed upgrade whose saved state (target, start, end and type) lives in the
 * player game under the process Uid. Every state property is read through the static PlayerGame,
 * so SetPlayerGame must be called before any process is created or read. CreateNew records new
 * state, while CreateFromState reuses saved state; both build the subclass mapped to the process
 * type. EndProcess applies the subclass effect, deletes the state and flags the handle so the
 * manager drops it.
 */
using System;
using System.Collections.Generic;
using MinoVo;
using JetBrains.Annotations;
using PBGame;
using Util = MinoVo.Util;

namespace SOLVEDEX
{
    public abstract class TimelineProcess
    {
        public string Uid { get; private set; }
        public bool ToRemove { get; private set; }

        public string TargetUid
        {
            get { return ProcessState.TargetUid; }
        }

        public double StartTime
        {
            get { return ProcessState.StartTime; }
        }

        public double EndTime
        {
            get { return ProcessState.EndTime; }
        }

        public event Action OnProcessEndedEvent;

        protected static IPlayerGame PlayerGame;

        public static void SetPlayerGame(IPlayerGame playerGame)
        {
            PlayerGame = playerGame;
        }

        /// <summary>
        /// Types missing from this map make both factory methods throw KeyNotFoundException. Each
        /// mapped type needs a public parameterless constructor for Activator.CreateInstance.
        /// </summary>
        private static readonly Dictionary<TimelineProcessType, Type> TypeMap = new Dictionary<TimelineProcessType, Type>
        {
            { TimelineProcessType.SpeedUpgrade, typeof(SpeedUpgradeProcess) },
            { TimelineProcessType.InvulnerabilityUpgrade, typeof(InvulUpgradeProcess) },
            { TimelineProcessType.CooldownUpgrade, typeof(CooldownUpgradeProcess) },
            { TimelineProcessType.TierUpgrade, typeof(TierUpgradeProcess) },
        };

        private TimelineProcessState ProcessState
        {
            get { return PlayerGame.GetTimelineProcessState(Uid); }
        }

        public static TimelineProcess CreateNew(string uid, TimelineProcessType type, string targetUid, double start, double end)
        {
            TimelineProcessType processType = type;
            Type t = TypeMap[processType];
            var process = (TimelineProcess) Activator.CreateInstance(t);

            PlayerGame.AddTimelineProcess(uid, targetUid, (int) type, start, end);
            process.Uid = uid;
            return process;
        }

        public static TimelineProcess CreateFromState(TimelineProcessState state)
        {
            TimelineProcessType type = (TimelineProcessType) state.Type;
            Type t = TypeMap[type];
            var process = (TimelineProcess)Activator.CreateInstance(t);

            process.Uid = state.Uid;
            return process;
        }

        public virtual void CheckEndProcess()
        {
            EndProcess();
        }

        public void EndProcess()
        {
            // The effect runs first because subclasses read TargetUid, which needs the state that
            // the next line deletes. The event is raised last, after ToRemove is set.
            HandleProcessEnded();
            PlayerGame.RemoveTimelineProcessState(Uid);
            ToRemove = true;
            OnProcessEndedEvent.SafeInvoke();
        }

        public abstract void HandleProcessEnded();

        public void CancelProcess()
        {
            // Unlike EndProcess, this skips both the effect and the ended event.
            PlayerGame.RemoveTimelineProcessState(Uid);
            ToRemove = true;
        }

        public string GetTimeLeftString(double currentTime)
        {
            if (currentTime > EndTime)
            {
                return String.Empty;
            }
            return Util.UnixTimeStampToDateTime((float) (EndTime - currentTime)).ToLongTimeString();
        }
    }

    public static class TimelineProcessInfoExtensions
    {
        public static float GetProgressValue([CanBeNull] this TimelineProcess process, double currentTime)
        {
            if (process == null)
            {
                return 0.0f;
            }

            var start = process.StartTime;
            var end = process.EndTime;
            currentTime = Math.Clamp(currentTime, start, end);
            // Fraction of the time elapsed: start 100, end 200 and time 150 give 0.5, and any time
            // past 200 gives 1. With start equal to end the division is 0/0, which gives NaN.
            return (float)((currentTime - start) / (end - start));
        }
    }
}
