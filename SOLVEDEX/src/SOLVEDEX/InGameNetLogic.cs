/*
 * Runs an online match in lockstep. Each player's actions go out through Photon stamped with
 * server time, and each client running this code inserts them into one schedule sorted by time and
 * sender. BaseGameState is advanced only as far as the players' reported times allow. Actions the
 * local player sent are also kept as predictions until their own copy comes back, and
 * GetStatePrediction replays scheduled and predicted actions on a separate instance to show a time
 * ahead of the confirmed state. At each 5000 ms step from the start time, a state checksum is
 * broadcast and compared with other players' to flag desyncs. Update sends keep-alive no-ops and
 * closes the match after the game ends.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using ExitGames.Client.Photon.LoadBalancing;
using System.Linq.Expressions;

namespace SOLVEDEX
{
    public class InGameNetLogic
    {
        public InGameNetLogic(NetLogic netLogic, int startTime, Player.Constants constants, PowerUpConstants powerUpConstants, TileConstants tileConstants, TileMap tilemap, AppController appController)
        {
            _appController = appController;
            _netLogic = netLogic;
            _photonClient = netLogic.PhotonClient;
            // StateTime is the time BaseGameState has been advanced to; _startTime stays fixed and
            // anchors the checksum steps.
            StateTime = startTime;
            _startTime = startTime;
            BaseGameState = new GameState();
            BaseGameState.tilemap = tilemap;
            BaseGameState.playerConstants = constants;
            BaseGameState.powerUpConstants = powerUpConstants;
            BaseGameState.tileConstants = tileConstants;

            // Sorting by id gives the same player order on every client, and in the loop below
            // index i in BaseGameState.players matches element i of this sequence.
            IOrderedEnumerable<NetPlayer> sortedNetPlayersByID = from p in netLogic.LobbyLogic.NetPlayers.Values orderby p.id select p;
            int localPlayerId = netLogic.GetLocalPlayer().id;

            foreach (NetPlayer player in sortedNetPlayersByID)
            {
                Player commonPlayer = new Player(player, localPlayerId == player.id);
                BaseGameState.players.Add(commonPlayer);

                // Base times start at the match start and then follow each player's latest
                // scheduled action.
                player.baseTime = startTime;
            }

            IConfig config = appController.Config;
            BaseGameState.Init((uint)startTime, config, netLogic.GetLocalPlayer().id, false);

            IDictionary EquipmentItemConfigs = config.Get<PBConfig.EquipmentItemConfig>();
            for (int i = 0; i < sortedNetPlayersByID.Count(); i++)
            {
                var commonPlayer = BaseGameState.players[i];
                var netPlauer = sortedNetPlayersByID.ElementAt(i);

                foreach (var powerUpName in netPlauer.startingPowerups)
                {
                    // The as cast gives null when the stored value is not an EquipmentItemConfig,
                    // and that null is passed on to SetItem.
                    var powerUpConfig = EquipmentItemConfigs[powerUpName] as PBConfig.EquipmentItemConfig;
                    commonPlayer.SetItem(powerUpConfig, BaseGameState);
                }

                commonPlayer.ResetPowerUpStates();
            }

            // The handler unsubscribes itself, so only the first transition event sets the end
            // delay.
            BaseGameState.OnGameEndTransitionStartEvent += BaseGameEndTransitionStart;
            
        }

        public void BaseGameEndTransitionStart(float time)
        {
            // Replaces the default of 7 that Update compares with the time accumulated since the
            // game ended.
            _timeToEndGame = time;
            BaseGameState.OnGameEndTransitionStartEvent -= BaseGameEndTransitionStart;
        }

        public GameState BaseGameState { get; private set; }
        public int StateTime { get; private set; }

        public GameState GetStatePrediction(int toTime, List<BaseGameStateEvent> stateEvents)
        {
            // Times are in milliseconds. When nothing lies ahead of StateTime, the confirmed state
            // itself is returned rather than a copy, so callers must not change it.
            var dt = toTime - StateTime;
            if (dt <= 0)
            {
                return BaseGameState;
            }

            // Prediction reaches at most 1000 ms ahead: StateTime 10000 with toTime 12500 is cut
            // back to 11000.
            if (dt > 1000)
            {
                dt = 1000;
                toTime = StateTime + dt;
            }

            PredictionHelper.MarkAllInstancesAsDirty();
            var state = BaseGameState.GetPredictionInstance();

            //populate eventList
            if (stateEvents != null)
                stateEvents.Clear();
            // The caller's list is attached only while advancing and is detached at the end, so
            // the prediction instance does not keep it.
            state.eventList = stateEvents;

            // Confirmed and predicted actions are merged by time and replayed from StateTime with
            // interpolation on.
            AdvanceGameStateEx(state, MergeActionLists(_scheduledActions, _predictedActions), StateTime, toTime, true);

            if (stateEvents != null)
            {
                //remove events already seen
                stateEvents.RemoveAll(ev => seenGameStateEvents.Contains(ev));
                seenGameStateEvents.UnionWith(stateEvents);
            }
            
            //clean older events
            seenGameStateEvents.RemoveWhere(ev => ev.time < BaseGameState.MainStateTimer);

            state.eventList = null;
            return state;
        }

        public void SendPlayerActionEvent(BaseAction action)
        {
            _timeSinceLastActionSent = 0;
            action.scheduledTime = _netLogic.ServerTime();
            action.senderId = _photonClient.LocalPlayer.ID;

            OutBuffer outBuffer = new OutBuffer(32);
            // The wire format is an Int32 scheduled time, then the action; HandlePlayerActionEvent
            // reads them in the same order.
            outBuffer.WriteInt32(action.scheduledTime);
            BaseAction.WriteAction(action, outBuffer);

            // Sending to all receivers includes this client, whose own copy comes back through
            // HandlePlayerActionEvent and removes the oldest predicted entry.
            _photonClient.OpRaiseEvent((byte)PhotonEventCode.Action, outBuffer.CopyWrittenBytes(),
                                       true, new RaiseEventOptions() { Receivers = ReceiverGroup.All });

            // Predictions are appended in send order, which AddActionToSchedule relies on when it
            // removes from the front.
            _predictedActions.Add(action);
        }

        public void SendChecksumEvent(uint checksum, int playerId, int time)
        {
            UnityEngine.Debug.LogFormat("Checksum send in {0}", time);
            OutBuffer outBuffer = new OutBuffer(32);
            // The static FOOOOOOOO is added into this one send and then cleared.
            outBuffer.WriteUInt32(checksum + (uint)FOOOOOOOO);
            FOOOOOOOO = 0;
            // AddActionToSchedule passes the match start time in this slot, and
            // HandleChecksumEvent reads it back as startTime to drop checksums from another match.
            outBuffer.WriteInt32(playerId);
            outBuffer.WriteInt32(time);
            _photonClient.OpRaiseEvent((byte)PhotonEventCode.Checksum, outBuffer.CopyWrittenBytes(),
                                       true, new RaiseEventOptions() { Receivers = ReceiverGroup.All });
        }

        public void HandleChecksumEvent(EventData eventData)
        {
            byte[] data = (byte[])eventData[ParameterCode.Data];
            InBuffer buffer = new InBuffer(data, 0);
            uint checksum = buffer.ReadUInt32();
            int startTime = buffer.ReadInt32();
            int time = buffer.ReadInt32();
            // Only checksums from a match with the same start time are stored, and the sender
            // comes from the Photon event, not the payload.
            if (startTime == _startTime)
            {
                _checksums.Add(new ChecksumData() { playerId = (int)eventData[ParameterCode.Sender], time = time, checksum = checksum });
                AnalyzeChecksums();
            }
            
        }

        public void AnalyzeChecksums()
        {
            int localPlayerId = _photonClient.LocalPlayer.ID;
            // maxTime ends as the newest local checksum time.
            int maxTime = int.MinValue;
            foreach (var checksum in _checksums)
            {
                if (checksum.playerId != localPlayerId)
                {
                    continue;
                }

                if (maxTime < checksum.time)
                {
                    maxTime = checksum.time;
                }

                // Each local checksum is compared with every other player's checksum at the same
                // time; a mismatch flags that player as desynched and logs it once.
                var otherChecksums = _checksums.Where(data => data.time == checksum.time && data.playerId != localPlayerId);
                foreach (var otherChecksum in otherChecksums)
                {
                    if (otherChecksum.checksum != checksum.checksum)
                    {
                        var player = BaseGameState.players.Find(actor => actor.OwnerId == otherChecksum.playerId);
                        if (player != null && !player.flags.desynched)
                        {
                            player.flags.desynched = true;
                            UnityEngine.Debug.LogErrorFormat("Player {0} desynched!", player.Name);
                        }
                    }
                }
            }

            // When local checksums exist, entries more than 20000 ms older than the newest one are
            // dropped, which is four checksum intervals.
            _checksums.RemoveAll(data => data.time < maxTime - 20000);
        }

        public void HandlePlayerActionEvent(EventData eventData)
        {
            byte[] data = (byte[])eventData[ParameterCode.Data];
            InBuffer buffer = new InBuffer(data, 0);
            int scheduledTime = buffer.ReadInt32();

            var recvAction = BaseAction.ReadAction(buffer);
            // The sender comes from the Photon event, not from the action data.
            recvAction.senderId = (int)eventData[ParameterCode.Sender];
            recvAction.scheduledTime = scheduledTime;

            AddActionToSchedule(recvAction);
        }

        public void AddPlayerDisconnectAction(int playerId)
        {
            var action = new PlayerDisconnectAction();
            action.senderId = playerId;
            // The action is scheduled at the latest base time of any player, disconnected or not,
            // and Max throws if NetPlayers is empty. This must run before the player is marked
            // disconnected, since AddActionToSchedule drops actions from disconnected senders.
            action.scheduledTime = _netLogic.LobbyLogic.NetPlayers.Values.Select(p => p.baseTime).Max();
            AddActionToSchedule(action);
        }

        public void AddActionToSchedule(BaseAction action)
        {
            NetPlayer sendingPlayer;
            var netPlayers = _netLogic.LobbyLogic.NetPlayers;
            if (!netPlayers.TryGetValue(action.senderId, out sendingPlayer) || sendingPlayer.disconnected)
            {
                return;
            }

            // The local player's own action has come back, so the oldest prediction is dropped;
            // this assumes actions return in the order they were sent.
            if (action.senderId == _photonClient.LocalPlayer.ID && _predictedActions.Count != 0)
            {
                _predictedActions.RemoveAt(0);
            }

            //timing rules
            //1. can't schedule in the past
            if (action.scheduledTime < StateTime)
            {
                action.scheduledTime = StateTime;
            }

            //2. can't schedule far into past
            int minActionTime = StateTime;
            // The target time becomes the largest of StateTime, the scheduled time minus 500, and
            // the lowest base time among connected players. With StateTime 9000, an action at
            // 10000 and another player at 9200, the state advances to 9500.
            int globalTimeBasedIntoPast = action.scheduledTime - 500;
            if (minActionTime < globalTimeBasedIntoPast)
            {
                minActionTime = globalTimeBasedIntoPast;
            }

            InsertActionIntoList(action, _scheduledActions);
            // The sender's base time is updated before the minimum below is taken, so the sender
            // is counted with its new time.
            sendingPlayer.baseTime = action.scheduledTime;

            //3. can't advance further than other players
            int minBaseTime = int.MaxValue;
            foreach (var player in netPlayers.Values)
            {
                if (player.disconnected)
                {
                    continue;
                }

                if (minBaseTime > player.baseTime)
                {
                    minBaseTime = player.baseTime;
                }
            }

            if (minActionTime < minBaseTime)
            {
                minActionTime = minBaseTime;
            }

            int time = StateTime - _startTime;
            // This finds the next checksum step strictly after StateTime. With _startTime 1000 and
            // StateTime 13500, time is 12500, rounding down gives 10000, and the step is 16000.
            int nextChecksumTime = _startTime + ((time - time % ChecksumsIntervalMS) + ChecksumsIntervalMS);
            // When the target reaches the step, the state is first advanced exactly to it, then
            // checksummed, sent and recorded, so all clients hash the same moment. Only one step
            // is handled per call.
            if (minActionTime >= nextChecksumTime)
            {
                int advanced = AdvanceGameStateEx(BaseGameState, _scheduledActions, StateTime, nextChecksumTime);
                // AdvanceGameStateEx applies a prefix of the sorted list, so the returned count is
                // how many to drop from the front.
                _scheduledActions.RemoveRange(0, advanced);
                StateTime = nextChecksumTime;

                uint checksum = GameStateSerializer.GetChecksum(BaseGameState);
                SendChecksumEvent(checksum, _startTime, StateTime);

                _checksums.Add(new ChecksumData() { playerId = _photonClient.LocalPlayer.ID, time = StateTime, checksum = checksum });
                AnalyzeChecksums();
            }

            {
                // The state then advances the rest of the way; when the target equals StateTime,
                // nothing is applied or changed.
                var advanced = AdvanceGameStateEx(BaseGameState, _scheduledActions, StateTime, minActionTime);
                _scheduledActions.RemoveRange(0, advanced);
                StateTime = minActionTime;
            }
        }

        public static int AdvanceGameStateEx(GameState stateToAdvance, IEnumerable<BaseAction> actions, int fromTime, int toTime, bool interpolate = false)
        {
            // Times are in milliseconds and are passed to AdvanceTime as seconds.
            if (toTime <= fromTime)
            {
                return 0;
            }

            int advanced = 0;
            foreach (BaseAction action in actions)
            {
                // Actions must be sorted. The walk stops at the first action at or after toTime,
                // so an action exactly at toTime waits for the next call. From 1000 to 1600 with
                // actions at 1200 and 1500, it advances 0.2, applies, advances 0.3, applies, then
                // advances 0.1 and returns 2.
                if (action.scheduledTime >= toTime)
                {
                    break;
                }

                stateToAdvance.AdvanceTime((action.scheduledTime - fromTime) / 1000.0);
                action.Apply(stateToAdvance);
                advanced += 1;
                fromTime = action.scheduledTime;
            }

            // Only this last step takes the interpolate flag.
            stateToAdvance.AdvanceTime((toTime - fromTime) / 1000.0, interpolate);
            return advanced;
        }

        /// <summary>
        /// Lazily merges two lists that are each sorted by time; on equal times the element from b
        /// comes first. Both counts are read once, when enumeration starts.
        /// </summary>
        public static IEnumerable<BaseAction> MergeActionLists(List<BaseAction> a, List<BaseAction> b)
        {
            var aIdx = 0;
            var aLimit = a.Count;
            var bIdx = 0;
            var bLimit = b.Count;
            while (aIdx < aLimit && bIdx < bLimit)
            {
                var aElem = a[aIdx];
                var bElem = b[bIdx];
                if (aElem.scheduledTime < bElem.scheduledTime)
                {
                    aIdx += 1;
                    yield return aElem;
                }
                else
                {
                    bIdx += 1;
                    yield return bElem;
                }
            }

            while (aIdx < aLimit)
            {
                yield return a[aIdx++];
            }

            while (bIdx < bLimit)
            {
                yield return b[bIdx++];
            }
        }

        public static void InsertActionIntoList(BaseAction action, List<BaseAction> list)
        {
            // Inserts after the last entry ordered before the action, by time and then sender id,
            // so same-time actions apply in the same order on every client. With [t5 s1, t5 s3],
            // an action t5 s2 lands in the middle. With no earlier entry it goes to the front, and
            // an action with equal time and sender goes ahead of existing ones.
            int ix = list.FindLastIndex(a => a.scheduledTime < action.scheduledTime || (a.scheduledTime == action.scheduledTime && a.senderId < action.senderId));
            list.Insert(ix + 1, action);
        }

        public void Update(float dt)
        {
            _timeSinceLastActionSent += dt;

            // After more than 0.2 without a send, a NopAction keeps this player's base time moving
            // for the others, whose target time uses the lowest base time.
            if (_timeSinceLastActionSent > 0.2f)
            {
                NopAction action = new NopAction();
                SendPlayerActionEvent(action);
            }

            if (BaseGameState.GameEnded)
            {
                // A value of -1 marks the match as already ended, so later frames do nothing.
                if (_gameEndedTime < 0)
                {
                    return;
                }

                // The value is exactly 0 only on the first frame after the game ends, so
                // validation runs then.
                if (_gameEndedTime.Equals(0f))
                {
                    _appController.NetGameManager.ValidateOnlineMatch();
                }

                _gameEndedTime += dt;
                if (_gameEndedTime > _timeToEndGame)
                {
                    _gameEndedTime = -1;
                    _appController.NetGameManager.EndOnlineMatch();
                }
            }
        }

        /// <summary>
        /// The spacing of checksum steps, in ms from _startTime.
        /// </summary>
        private const int ChecksumsIntervalMS = 5000;
        public static int FOOOOOOOO = 0;
        private class ChecksumData
        {
            public int playerId;
            public int time;
            public uint checksum;
        }

        private float _timeToEndGame = 7f;
        private readonly AppController _appController;
        private readonly NetLogic _netLogic;
        private readonly LoadBalancingClient _photonClient;
        private readonly List<BaseAction> _scheduledActions = new List<BaseAction>();
        private readonly List<BaseAction> _predictedActions = new List<BaseAction>();
        private readonly List<ChecksumData> _checksums = new List<ChecksumData>();
        private readonly int _startTime;
        private float _timeSinceLastActionSent;
        /// <summary>
        /// This is 0 until the game ends, then the sum of dt counted up to _timeToEndGame, then -1.
        /// </summary>
        private float _gameEndedTime;
        /// <summary>
        /// Events already handed out by GetStatePrediction, pruned against
        /// BaseGameState.MainStateTimer.
        /// </summary>
        HashSet<BaseGameStateEvent> seenGameStateEvents = new HashSet<BaseGameStateEvent>();

    }
}
