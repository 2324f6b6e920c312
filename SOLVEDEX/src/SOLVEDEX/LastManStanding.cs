/*
 * Runs rounds in which the last living player wins a point. Between rounds, respawnTimer holds
 * everyone out, and when it expires all players respawn together. During a round, a timer sized by
 * the number of living players counts down, and at zero two KillLaser objects appear at the map
 * edges. The timer can only shorten as players die. The match ends when a player reaches
 * scoreToWin, or when fewer than two players are connected, in which case the last one's score is
 * raised to scoreToWin. Init reads limits from the "default" config and spawns players, and Update
 * drives all round flow.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace SOLVEDEX
{
    public class LastManStanding : BaseGameMode, IPrediction<LastManStanding>
    {
        /// <summary>
        /// Ticks left before the next round's respawn; while it is positive, no round logic runs.
        /// </summary>
        private int respawnTimer;

        /// <summary>
        /// Ticks until the lasers appear in the current round; it stays at zero after they spawn
        /// until the next refresh.
        /// </summary>
        private int roundTimer;
        /// <summary>
        /// Public and static, so Init's writes are shared by every instance. RefreshRountTimer
        /// indexes it by living players minus two.
        /// </summary>
        public static int[] roundTimeLimits = { 1800, 2700, 3600 };
        /// <summary>
        /// The living count from the previous tick, used to notice deaths.
        /// </summary>
        private int prevNumberOfAlivePlayers;
        
        private static int scoreToWin = 3;
        private static int respawnTime = 270;
        private readonly List<KillLaser> _killPlanes = new List<KillLaser>();
        public override int RespawnFramesCount => respawnTime;

        public override void Init(GameState state, IConfig config, bool offlineGame)
        {
            // initiate settings
            var gameConfig = config.GetFromDictionary<PBConfig.GameModeConfig>("default");
            if (gameConfig != null)
            {
                // Config seconds become ticks, e.g. 30 gives 1800.
                roundTimeLimits[0] = gameConfig.LastManStanding.RoundTimeLimits[0] * 60;
                roundTimeLimits[1] = gameConfig.LastManStanding.RoundTimeLimits[1] * 60;
                roundTimeLimits[2] = gameConfig.LastManStanding.RoundTimeLimits[2] * 60;
                scoreToWin = gameConfig.LastManStanding.ScoreToWin;
                respawnTime = (int) (gameConfig.LastManStanding.RespawnTime * 60f);
            }

            for (int i = 0; i < state.players.Count; i++)
            {
                state.players[i].coloridx = i;
            }
            InitialSpawnPlayers(state);
        }

        public override void Update(GameState state)
        {
            if (state.GameEnded || state.TimeLeftForTransition > 0) {
                return;
            }

            // With one player or none, only respawning runs and no round or match logic applies.
            if (state.players.Count <= 1)
            {
                // Single player, for debug
                foreach (Player p in state.players)
                {
                    if (p.timeSinceDead > RespawnFramesCount)
                    {
                        p.Respawn(state);
                    }
                }
                return;
            }

            // Check if there is an overall winner
            int aliveplayercount = 0;
            Player lastplayer = null;

            // Here a player counts as long as they are not disconnected, whether alive or dead.
            for (int i = 0; i < state.players.Count; i++)
            {
                Player p = state.players[i];
                if (!p.flags.disconnected)
                {
                    aliveplayercount++;
                    lastplayer = p;
                }
            }

            if (aliveplayercount < 2)
            {
                if (lastplayer == null)
                {
                    return;
                }
                // Raises the last player's score to scoreToWin, e.g. from 1 to 3 with two calls,
                // before ending the match.
                for (int i = lastplayer.PlayerStats.score; i < scoreToWin; i++)
                {
                    lastplayer.IncrementScore();
                }
                state.EndGame(lastplayer.OwnerId, 2);
                return;
            }

            // check whether round can restart
            if (respawnTimer > 0)
            {
                // When this reaches zero, everyone respawns at once and the round timer is reset
                // to the full limit.
                respawnTimer--;
                if (respawnTimer <= 0)
                {
                    RespawnPlayers(state);
                }                
            }
            else
            {                
                // check for kill planes maybe?
                if (roundTimer > 0)
                {
                    // The lasers are added on the tick this reaches zero.
                    roundTimer--;

                    if (roundTimer <= 0)
                    {
                        SpawnKillPlanes(state);
                    }
                }

                Player winnerCandidate = null;
                int alivePlayerCount = 0;
                foreach (Player p in state.players)
                {
                    if (!p.IsDead())
                    {
                        alivePlayerCount++;
                        winnerCandidate = p;
                    }
                }
                
                // new player/s got disconnected! refresh according round timer.
                if (prevNumberOfAlivePlayers > alivePlayerCount)
                {
                    // A death can only shorten the timer, e.g. going from 3 to 2 living players
                    // caps it at roundTimeLimits[0].
                    RefreshRountTimer(alivePlayerCount);
                }
                
                // Stored after the comparison, so the next tick compares against this tick's
                // count.
                prevNumberOfAlivePlayers = alivePlayerCount;

                if (alivePlayerCount <= 1)
                {
                    // Round is over
                    if (alivePlayerCount == 1)
                    {
                        // The sole survivor gains a point, and if that reaches scoreToWin the
                        // match ends as well.
                        winnerCandidate.IncrementScore();
                        state.StartEndRoundTransition(winnerCandidate.OwnerId);

                        if (winnerCandidate.PlayerStats.score >= scoreToWin)
                        {
                            state.EndGame(winnerCandidate.OwnerId, 7);
                        }
                    }
                    // restart conditions
                    RemoveKillPlanes(state);
                    // The restart happens even when nobody survived, in which case no point is
                    // awarded.
                    respawnTimer = RespawnFramesCount;
                }
            }
        }

        /// <summary>
        /// The guard stops a second pair from being added. The left laser starts three units left
        /// of the map, the right one past the right edge, at 0 and 180.
        /// </summary>
        void SpawnKillPlanes(GameState state)
        {
            if (_killPlanes.Count >= 2)
            {
                return;
            }
            KillLaser left = new KillLaser(new Vec2(-3, 0), 0);
            KillLaser right = new KillLaser(new Vec2(state.tilemap.MapWidth + 3), 180);
            _killPlanes.Add(left);
            _killPlanes.Add(right);
            
            state.objects.Add(left);
            state.objects.Add(right);
        }

        void RemoveKillPlanes(GameState state)
        {
            if (_killPlanes.Count < 2)
            {
                return;
            }

            state.objects.Remove(_killPlanes[0]);
            state.objects.Remove(_killPlanes[1]);
            _killPlanes.Clear();
        }

        void InitialSpawnPlayers(GameState state)
        {
            state.SpawnManager.UnblockSpawnPoints();
            foreach (Player p in state.players)
            {
                p.InitialSpawn(state);
            }

            // A full refresh uses the total player count, e.g. four players get
            // roundTimeLimits[2].
            RefreshRountTimer(state.players.Count, true);
        }

        void RespawnPlayers(GameState state)
        {
            state.SpawnManager.UnblockSpawnPoints();
            foreach (Player p in state.players)
            {
                p.Respawn(state);
            }

            RefreshRountTimer(state.players.Count, true);
        }

        /// <summary>
        /// Index = living players minus two, clamped to the array. With the defaults: 2 players
        /// give 1800, 3 give 2700, and 4 or more give 3600. A full refresh sets the timer outright;
        /// otherwise the new limit is used only if it is lower, e.g. a timer of 2000 drops to 1800,
        /// but 900 stays 900.
        /// </summary>
        void RefreshRountTimer(int numberOfAlivePlayers, bool refreshAfterSpawn = false)
        {
            int currentRoundTimerId = numberOfAlivePlayers - 2;
            
            if (currentRoundTimerId < 0)
            {
                currentRoundTimerId = 0;
            }

            if (currentRoundTimerId > roundTimeLimits.Length - 1)
            {
                currentRoundTimerId = roundTimeLimits.Length - 1;
            }

            if (refreshAfterSpawn)
            {
                roundTimer = roundTimeLimits[currentRoundTimerId];
            }
            else
            {
                
                int newTime = roundTimeLimits[currentRoundTimerId];
                if (newTime < roundTimer)
                {
                    roundTimer = newTime;
                }
            }
        }

        public override void PlayerStomp(GameState state, Player stomper, Player stomped)
        {
            if (!stomped.IsInvulnerable())
            {
                // Only living players are counted, so dead but connected players do not stop the
                // one-on-one case.
                int numberOfAlivePlayers = 0;
                for (int i = 0; i < state.players.Count; i++)
                {
                    Player p = state.players[i];
                    if (!p.IsDead())
                    {
                        numberOfAlivePlayers++;
                    }
                }

                // IF we are in a 1v1 situation and the stomper is one point away from victory then the stomper should die instead
                bool lastLifeStomp = numberOfAlivePlayers == 2 && stomper.PlayerStats.score == scoreToWin - 1;
                stomped.Kill(state, stomper, lastLifeStomp);
            }
        }

        public override string GetDescription()
        {
            return "Last one standing wins";
        }

        public override GameMode GetGameMode()
        {
            return GameMode.LastManStanding;
        }


        PredictionData<LastManStanding> prediction = new PredictionData<LastManStanding>();
        public LastManStanding GetPredictionInstance() => prediction.GetInstance(this);
        public override BaseGameMode GetGameModePredictionInstance() => prediction.GetInstance(this);

        /// <summary>
        /// Copies the round state and the laser list; the limits and settings are static and need
        /// no copy.
        /// </summary>
        public void CopyForPrediction(LastManStanding src)
        {
            this.respawnTimer = src.respawnTimer;
            this.roundTimer = src.roundTimer;
            this.prevNumberOfAlivePlayers = src.prevNumberOfAlivePlayers;
            this._killPlanes.CopyInstancesForPrediction(src._killPlanes);
        }
    }
}
