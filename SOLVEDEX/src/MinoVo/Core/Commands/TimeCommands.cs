/*
 * Defines commands that act on a TimeManager; UpdateServerTime stores a new server timestamp, and
 * assigning it through that property also resets the accumulated local lapse.
 */
using MinoVo.Core.Commands;
using UnityEngine;

namespace MinoVo.Core.Commands
{
    public abstract class TimeCommand
    {
        public abstract void Execute(TimeManager instance);
    }

    public class UpdateServerTime : TimeCommand
    {
        private readonly long _newTime;

        public UpdateServerTime(long newTime)
        {
            _newTime = newTime;
        }

        public override void Execute(TimeManager instance)
        {
            instance.LastServerTimeStamp = _newTime;
        }
    }
}
