/*
 * Owns the live timeline processes by uid: it restores them from saved player state, starts new
 * ones and ends them when their time runs out. It applies the commands of the TimelineMessages it
 * receives to itself. It is polled through Update, which first drops flagged processes and then
 * checks the rest against the current time.
 */
using System.Collections.Generic;
using Minovo.Core.Systems.Gamemessenger;
using SOLVEDEX.Timeline;

namespace SOLVEDEX
{
    public sealed class TimelineProcessManager : IGameMessageListener
    {
        private readonly PlayerGameManager _playerGameManager;
        private readonly MinoVo.Core.TimeManager _timeManager;
        private readonly Dictionary<string, TimelineProcess> _timelineProcesses = new Dictionary<string, TimelineProcess>();
        private readonly List<string> _toRemove = new List<string>();

        public TimelineProcessManager(AppController appController)
        {
            var playerGame = appController.PlayerGameManager.GetPlayerGame();

            // Must come before any process is created or read, since processes reach their state
            // only through this static reference.
            TimelineProcess.SetPlayerGame(playerGame);
            _playerGameManager = appController.PlayerGameManager;
            _timeManager = appController.TimeManager;

            foreach (PBGame.TimelineProcessState state in playerGame.TimelineProcessStates)
            {
                // Dictionary.Add throws if two saved states share a Uid.
                _timelineProcesses.Add(state.Uid, TimelineProcess.CreateFromState(state));
            }
        }

        public void StartProcess(string uid, TimelineProcessType type, string targetUid, double totalTime)
        {
            double startTime = _timeManager.CurrentTimeStamp();
            // Duration overload: starting at time 1000 with totalTime 60 gives an end time of
            // 1060.
            double endTime = startTime + totalTime;

            TimelineProcess process = TimelineProcess.CreateNew(uid, type, targetUid, startTime, endTime);
            // Indexer assignment replaces any process already stored under the same uid.
            _timelineProcesses[uid] = process;
        }

        public void StartProcess(string uid, TimelineProcessType type, string targetUid, double startTime, double endTime)
        {
            TimelineProcess process = TimelineProcess.CreateNew(uid, type, targetUid, startTime, endTime);
            _timelineProcesses[uid] = process;
        }

        public TimelineProcess GetProcess(string uid)
        {
            TimelineProcess res = null;
            _timelineProcesses.TryGetValue(uid, out res);
            if (res == null || res.ToRemove)
            {
                return null;
            }
            return res;
        }

        public void Update()
        {
            // Removals are collected first because the dictionary cannot change while it is being
            // enumerated. Purging before the expiry pass means EndTime is only read for processes
            // whose state is still stored, since ending or cancelling deletes that state.
            _toRemove.Clear();
            foreach (KeyValuePair<string, TimelineProcess> item in _timelineProcesses)
            {
                if (item.Value.ToRemove)
                {
                    _toRemove.Add(item.Key);
                }
            }

            foreach (string key in _toRemove)
            {
                _timelineProcesses.Remove(key);
            }

            double currentTime = _timeManager.CurrentTimeStamp();
            int endedCount = 0;
            foreach (KeyValuePair<string, TimelineProcess> pair in _timelineProcesses)
            {
                double endTime = pair.Value.EndTime;

                // CheckEndProcess is called on every Update after expiry until the process flags
                // itself. RPC-backed processes ignore these repeats while a request is in flight.
                if (currentTime > endTime)
                {
                    endedCount++;
                    pair.Value.CheckEndProcess();
                }
            }
        }

        public void OnMessage(IGameMessage message)
        {
            var timelineMessage = message as TimelineMessage;
            if (timelineMessage != null)
            {
                timelineMessage.Apply(this);
            }
        }
    }
}
