/*
 * Runs an elimination match. Players whose health reaches zero are disconnected, every other
 * connected player gains a point, and the match ends once at most one connected player remains.
 * After a configured delay, two KillLaser objects are added just outside the map edges, and
 * respawning stops while they exist. The lasers are removed and the delay restarted when at most
 * one player is alive or both lasers have passed the opposite edge. Init spawns players and reads
 * the "default" config, Update drives the timers and eliminations, and PlayerStomp passes stomps
 * to Player.Kill.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SOLVEDEX
{
    public class Deathmatch : BaseGameMode, IPrediction<Deathmatch>
    {
        /// <summary>
        /// Holds either zero or two lasers, the left one at index 0 and the right one at index 1;
        /// KillPlanesOutOfRange and RemoveKillPlanes index it that way.
        /// </summary>
        private readonly List<KillLaser> _killLasers = new List<KillLaser>();

        public override int RespawnFramesCount => _respawnFramesCount;
        public override int StartHealth => _startHealth;

        /// <summary>
        /// These settings are static, so they are shared by all instances and stay set for later
        /// matches. _startHealth is taken from the config's ScoreToWin.
        /// </summary>
        private static int _respawnFramesCount = 60;
        private static int _startHealth = 3;
        private static double _timeBeforeKillPlanes;
        
        /// <summary>
        /// Ticks left until the lasers appear; at zero the countdown is idle.
        /// </summary>
        private double _killLasersTimer;

        public double KillLasersTimer
        {
            get { return _killLasersTimer; }
            set { _killLasersTimer = value; }
        }

        private bool KillingLasersSpawned => _killLasers.Count > 0;

        public override void Init(GameState state, IConfig config, bool offlineGame)
        {
            for (int i = 0; i < state.players.Count; i++)
            {
                state.players[i].coloridx = i;
            }

            foreach (Player p in state.players)
            {
                p.InitialSpawn(state);    
            }

            // initiate settings
            PBConfig.GameModeConfig gameConfig = config.GetFromDictionary<PBConfig.GameModeConfig>("default");
            if (gameConfig != null && gameConfig.Deathmatch != null)
            {
                var dmConfig = gameConfig.Deathmatch;
                // Config seconds become ticks, e.g. a RespawnTime of 2 gives 120.
                _respawnFramesCount = 60 * dmConfig.RespawnTime;
                _startHealth = dmConfig.ScoreToWin;
                _timeBeforeKillPlanes = dmConfig.MatchTimeLimit * 60;
                // The instance timer is seeded only here, e.g. a MatchTimeLimit of 90 gives 5400
                // ticks before the lasers.
                _killLasersTimer = _timeBeforeKillPlanes;
            }
            else 
            {
                // Without config, _killLasersTimer stays 0, so the countdown in Update never
                // starts and no lasers spawn.
                Debug.LogError("Could not find deathmatch config, defaults are set instead");
            }
        }

        public override void Update(GameState state)
        {
            if (state.GameEnded || state.TimeLeftForTransition > 0)
            {
                return;
            }
            
            // update kill lasers counter
            if (_killLasersTimer > 0)
            {
                // The timer only moves while positive, and the lasers are added on the tick it
                // reaches zero.
                _killLasersTimer--;
                if (_killLasersTimer <= 0)
                {
                    SpawnKillPlanes(state);
                }
            }
            
            // if kill planes did not spawn, respawn players like normal gameplay
            if (!KillingLasersSpawned)
            {
                // Respawning is skipped while the lasers exist, so a death then lasts until they
                // are removed.
                for (int i = 0; i < state.players.Count; i++)
                {
                    Player p = state.players[i];
                    if (p.timeSinceDead > RespawnFramesCount)
                    {
                        p.Respawn(state);
                    }
                }
            }
            // little hack just for development purposes -> players can be disconnected... for debugging they can play alone
            if (state.players.Count == 1)
            {
                return;
            }
            
            // These counts are taken before the kill loop below, so a player disconnected there is
            // still counted on this tick and only drops out on the next Update.
            int numberOfAlivePlayers = 0;
            int numberOfConnectedPlayers = 0;

            Player lastConnectedPlayer = null;
            for (int i = 0; i < state.players.Count; i++)
            {
                Player p = state.players[i];
                if (!p.IsDead())
                {
                    numberOfAlivePlayers++;
                }

                if (p.flags.disconnected != true)
                {
                    numberOfConnectedPlayers++;
                    lastConnectedPlayer = p;
                }
            }

            // Kill players that lost all health
            for (int i = 0; i < state.players.Count; i++)
            {
                Player killed = state.players[i];
                // Already disconnected players are skipped, so each player is eliminated and
                // scored for at most once.
                if (killed.flags.disconnected != true && killed.GetHealth(this) <= 0)
                {
                    // grant scores to other players
                    for (int j = 0; j < state.players.Count; j++)
                    {
                        Player q = state.players[j];
                        // Every other still-connected player gains one point, e.g. with four
                        // connected, the three survivors each gain one.
                        if (q.flags.disconnected != true && killed.OwnerId != q.OwnerId)
                        {
                            q.IncrementScore();
                        }
                    }

                    killed.Disconnect(state);
                }
            } // end process killings

            if (numberOfConnectedPlayers <= 1)
            {
                // This is null only when nobody is connected, in which case the match's best
                // player is taken as the winner.
                if (lastConnectedPlayer == null)
                {
                    lastConnectedPlayer = state.GetBestPlayerOfTheMatch();
                }         
                state.EndGame(lastConnectedPlayer.OwnerId, 3);
                return;
            }

            if (KillingLasersSpawned)
            {
                // Lasers are cleared and the full delay restarts once the fight is settled or both
                // lasers have left the map.
                if (numberOfAlivePlayers <= 1 || KillPlanesOutOfRange(state))
                {
                    RemoveKillPlanes(state);
                    _killLasersTimer = _timeBeforeKillPlanes; 
                }
            }
            
        }

        public override void PlayerStomp(GameState state, Player stomper, Player stomped)
        {
            if (!stomped.IsInvulnerable())
            {
                // Only connected players are counted; the result decides whether this is a
                // one-on-one stomp on a last life.
                int numberOfConnectedPlayers = 0;

                for (int i = 0; i < state.players.Count; i++)
                {
                    Player p = state.players[i];
                    if (p.flags.disconnected != true)
                    {
                        numberOfConnectedPlayers++;
                    }
                }

                // IF we are in a 1v1 situation and the stompee has 1 life left then the stompee should die instead
                bool lastLifeStomp = numberOfConnectedPlayers == 2 && stomped.GetHealth(this) == 1;
                stomped.Kill(state, stomper, lastLifeStomp);
            }
        }

        /// <summary>
        /// True only when the left laser is past the right edge and the right laser is below zero.
        /// Update calls it only while both lasers exist, so both indexes are valid.
        /// </summary>
        bool KillPlanesOutOfRange(GameState state)
        {
            return _killLasers[0].pos.x > state.tilemap.MapWidth && _killLasers[1].pos.x < 0; 
        }

        /// <summary>
        /// The guard stops a second pair from being added. The lasers start three units outside
        /// each edge, with the left one at 0 and the right one at 180.
        /// </summary>
        void SpawnKillPlanes(GameState state)
        {
            if (_killLasers.Count >= 2)
            {
                return;
            }
            KillLaser left = new KillLaser(new Vec2(-3, 0), 0);
            KillLaser right = new KillLaser(new Vec2(state.tilemap.MapWidth + 3, 0), 180);
            _killLasers.Add(left);
            _killLasers.Add(right);

            state.objects.Add(left);
            state.objects.Add(right);
        }

        /// <summary>
        /// Removes both lasers from the world and the list, so KillingLasersSpawned turns false and
        /// respawning resumes.
        /// </summary>
        void RemoveKillPlanes(GameState state)
        {
            if (_killLasers.Count < 2)
            {
                return;
            }

            state.objects.Remove(_killLasers[0]);
            state.objects.Remove(_killLasers[1]);
            _killLasers.Clear();
        }

        #region Properties

        public override string GetDescription()
        {
            return "START_TEXT_DM";
        }

        public override GameMode GetGameMode()
        {
            return GameMode.Deathmatch;
        }


        PredictionData<Deathmatch> prediction = new PredictionData<Deathmatch>();
        public Deathmatch GetPredictionInstance() => prediction.GetInstance(this);
        public override BaseGameMode GetGameModePredictionInstance() => prediction.GetInstance(this);

        /// <summary>
        /// Copies the laser countdown and laser list; the static settings are shared and need no
        /// copy.
        /// </summary>
        public void CopyForPrediction(Deathmatch src)
        {
            this._killLasersTimer = src._killLasersTimer;
            this._killLasers.CopyInstancesForPrediction(src._killLasers);
        }
        #endregion
    }
}
