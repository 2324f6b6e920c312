/*
 * Runs a bomb-passing mode. After a delay, a random living player receives a bomb that speeds them
 * up and passes on contact or stomp, with a short cooldown between passes. When the explosion
 * timer runs out, the holder is killed, and players whose health reaches zero are disconnected
 * while the others score. Init derives all tick values from the "default" config and the player
 * count. Update then counts the bomb respawn, pass cooldown and explosion timers, and ends the
 * match when at most one connected player remains. The events let listeners react when the bomb
 * changes hands or goes off.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLVEDEX
{
    public class HotPotato : BaseGameMode, IPrediction<HotPotato>
    {
        /// <summary>
        /// Raised whenever a player receives the bomb, including the first random handout.
        /// </summary>
        public event Action<Player> OnBombGivenToPlayer;
        /// <summary>
        /// Raised with the holder's position when the bomb explodes, or when its holder dies by
        /// other means.
        /// </summary>
        public event Action<Vec2> OnBombExploded;
        
        public override int StartHealth => _startHealth;
        public override int RespawnFramesCount => _playersRespawnTime;

        /// <summary>
        /// These settings are static, so values from Init are shared by every instance and stay set
        /// for later matches.
        /// </summary>
        private static int _avoidingToAvoidingStunTime = 120;
        private static int _avoidingToCarrierStunTime = 120;
        private static int _carrierToAvoidingStunTime = 120;
        private static int _bombRespawnTime = 120;
        private static int _playersRespawnTime = 270;
        private static double _bombPlayerSpeedMultiplier = 1.6;
        private static int _startHealth = 3;

        /// <summary>
        /// Set only when config is found.
        /// </summary>
        private static int _totalBombExplotionTime;

        private int _respawnTimer;
        /// <summary>
        /// Ticks until the next bomb is handed out; zero means a bomb is in play or pending.
        /// </summary>
        private int _bombRespawnTimer;
        private int _bombExplosionTimer;
        /// <summary>
        /// Cooldown in ticks after a pass during which further passes between players are refused.
        /// </summary>
        private int _bombGivingTimer;

        /// <summary>
        /// Both values divide ticks by 60, e.g. 1500 ticks reads as 25.
        /// </summary>
        public float TotalBombExplosionTime => _totalBombExplotionTime / 60f;
        public override double RemainingRoundTime => _bombExplosionTimer / 60f;

        public override void Init(GameState state, IConfig config, bool offlineGame)
        {
            // initiate settings
            PBConfig.GameModeConfig gameConfig = config.GetFromDictionary<PBConfig.GameModeConfig>("default");
            if (gameConfig != null && gameConfig.HotPotato != null)
            {
                // The array is indexed by player count minus one: one player uses 1500, two
                // players use BombTimers[0] scaled to ticks, and so on up to four.
                int[] bombTimer = { 1500,
                    gameConfig.HotPotato.BombTimers[0] * 60,
                    gameConfig.HotPotato.BombTimers[1] * 60,
                    gameConfig.HotPotato.BombTimers[2] * 60
                };
                
                _totalBombExplotionTime = bombTimer[state.players.Count - 1];
                _bombRespawnTime = gameConfig.HotPotato.BombRespawnTime * 60;
                // The respawn time may be fractional, e.g. 4.5 becomes 270 ticks.
                _playersRespawnTime = (int)(gameConfig.HotPotato.PlayersRespawnTime * (float) 60);
                _startHealth = gameConfig.HotPotato.ScoreToWin;
                _avoidingToAvoidingStunTime = (int)(gameConfig.HotPotato.AvoidingToAvoidingStunTime * 60);
                _avoidingToCarrierStunTime = (int)(gameConfig.HotPotato.AvoidingToCarrierStunTime * 60);
                _carrierToAvoidingStunTime = (int)(gameConfig.HotPotato.CarrierToAvoidingStunTime * 60);
            }

            for (int i = 0; i < state.players.Count; i++)
            {
                state.players[i].coloridx = i;
            }

            // The cast truncates the pause time before scaling, e.g. a pause of 2.7 with the
            // default 120 gives 2*60+120 = 240 ticks before the first bomb.
            _bombRespawnTimer = (int)state.RemainingPauseTime() * 60 + _bombRespawnTime;

            InitialSpawnPlayers(state);
        }

        public override void Update(GameState state)
        {
            if (state.GameEnded || state.TimeLeftForTransition > 0)
            {
                return;
            }
            
            // Process respawning logic
            foreach (Player p in state.players)
            {
                if (p.timeSinceDead > RespawnFramesCount)
                {
                    p.Respawn(state);
                }
            }

            // little hack just for development purposes -> players can be disconnected... for debugging they can play alone
            if (state.players.Count == 1)
            {
                return;
            }

            int numberOfPlayersNotDisconnected = 0;
            Player lastPlayerStanding = null;
            foreach (Player p in state.players)
            {
                if (p.flags.disconnected != true)
                {
                    lastPlayerStanding = p;
                    numberOfPlayersNotDisconnected++;
                }
            }

            // check: if you are the only one left, you are the winner.
            if (numberOfPlayersNotDisconnected <= 1)
            {
                if (lastPlayerStanding == null)
                {
                    lastPlayerStanding = state.GetBestPlayerOfTheMatch();
                }
                state.EndGame(lastPlayerStanding.OwnerId, 3);
                return;
            }
            
            // Process bomb generation
            if (_bombRespawnTimer > 0)
            {
                // When this reaches zero, the explosion timer starts and a living player gets the
                // bomb. If nobody is alive, no bomb is given, but the explosion timer still runs
                // out and KillPlayerWithBomb just restarts this timer.
                _bombRespawnTimer--;
                if (_bombRespawnTimer <= 0)
                {
                    _bombRespawnTimer = 0;
                    _bombExplosionTimer = _totalBombExplotionTime;
                    GiveBombToRandomAlivePlayer(state);
                }
            }

            // Count down bomb giving timer
            if (_bombGivingTimer > 0)
            {
                _bombGivingTimer--;
            }

            // Count down bomb explosion
            // if bomb explodes
            if (_bombExplosionTimer > 0)
            {
                // At zero the holder is killed, and KillPlayerWithBomb restarts the bomb respawn
                // delay.
                _bombExplosionTimer--;
                if (_bombExplosionTimer <= 0)
                {
                    _bombExplosionTimer = 0;
                    KillPlayerWithBomb(state);
                }
            }

            // Kill players that lost all health
            for (int i = 0; i < state.players.Count; i++)
            {
                Player killed = state.players[i];
                // Each elimination gives one point to every other connected player and then
                // disconnects the eliminated player.
                if (killed.flags.disconnected != true && killed.GetHealth(this) <= 0)
                {
                    // grant scores to other players
                    for (int j = 0; j < state.players.Count; j++)
                    {
                        Player q = state.players[j];
                        if (q.flags.disconnected != true && killed.OwnerId != q.OwnerId)
                        {
                            q.IncrementScore();
                        }
                    }

                    killed.Disconnect(state);
                }


                // KillPlayerWithBomb clears hasBomb before killing, so an explosion never also
                // reaches the cleanup below.
                if (!killed.IsDead() || !killed.flags.hasBomb) continue;
                
                // bomb holder was killed by other scripts, looks like we need to handle default case b/c we are skipping bomb explosion trigger
                killed.flags.hasBomb = false;
                killed.gameModeSpeedMultiplier = 1;
                _bombExplosionTimer = 0;
                // The bomb is reset as if it had exploded, so a new one is handed out after the
                // usual delay.
                _bombRespawnTimer = _bombRespawnTime;
                OnBombExploded?.Invoke(killed.pos);
            }
        } // end Update()

        void GiveBombToRandomAlivePlayer(GameState state)
        {
            // Clone player list, take alive players only and give
            // bomb to one of them randomly
            List<Player> alivePlayersClone = state.players.Where(p => !p.IsDead()).ToList();
            
            // With no living players, no one gets the bomb; otherwise the pick uses the game
            // state's rng over the filtered list.
            if (alivePlayersClone.Count > 0)
            {
                int randomIndex = state.rng.MaxI(alivePlayersClone.Count);
                Player randomlySelectedPlayer = alivePlayersClone[randomIndex];
                GiveBombFromTo(null, randomlySelectedPlayer);
            }
        }

        /// <summary>
        /// A null giver means a fresh bomb, which skips the cooldown. A pass from a player is
        /// refused while the 30-tick cooldown runs, which stops the bomb bouncing straight back on
        /// the next contact. The receiver's speed is scaled, by 1.6 by default.
        /// </summary>
        void GiveBombFromTo(Player giver, Player reciever)
        {
            if (giver != null)
            {
                if (_bombGivingTimer > 0)
                {
                    return;
                }
                _bombGivingTimer = 30;
                giver.gameModeSpeedMultiplier = 1f;
                giver.flags.hasBomb = false;
            }
            
            reciever.gameModeSpeedMultiplier = _bombPlayerSpeedMultiplier;
            reciever.flags.hasBomb = true;
            OnBombGivenToPlayer?.Invoke(reciever);
        }

        void KillPlayerWithBomb(GameState state)
        {
            // For case 2 players: if 1 lives is left, lose instead of die
            int numberOfConnectedPlayers = state.GetNumberOfConnectedPlayers();

            // Every player flagged as holding the bomb is killed. In a two-player game, a holder
            // on 1 health gets lastLifeStomp true.
            for (int i = 0; i < state.players.Count; ++i)
            {
                Player p = state.players[i];
                if (p.flags.hasBomb)
                {
                    p.flags.hasBomb = false;
                    p.gameModeSpeedMultiplier = 1f;
                    bool lastLifeStomp = numberOfConnectedPlayers == 2 && p.GetHealth(this) == 1;
                    p.Kill(state, null, lastLifeStomp);
                    OnBombExploded?.Invoke(p.pos);
                }
            }
            _bombRespawnTimer = _bombRespawnTime;
        }

        void InitialSpawnPlayers(GameState state)
        {
            state.SpawnManager.UnblockSpawnPoints();
            foreach (Player p in state.players)
            {
                p.InitialSpawn(state);
            }
        }

        /// <summary>
        /// When the stomper holds the bomb, the stomped player is stunned even if the cooldown
        /// blocked the pass. Otherwise, the stun length depends on whether the stomped player holds
        /// the bomb.
        /// </summary>
        public override void PlayerStomp(GameState state, Player stomper, Player stomped)
        {
            if (!stomped.IsInvulnerable())
            {
                if (stomper.flags.hasBomb)
                {
                    GiveBombFromTo(stomper, stomped);
                    stomped.StunFor(_carrierToAvoidingStunTime);
                }
                else
                {
                    stomped.StunFor(stomped.flags.hasBomb ? _avoidingToCarrierStunTime : _avoidingToAvoidingStunTime);
                }
            }
        }

        /// <summary>
        /// player1 is checked first, and a pass goes from whichever player holds the bomb to the
        /// other.
        /// </summary>
        public override void PlayerHorizontalCollision(GameState state, Player player1, Player player2)
        {
            if (player1.flags.hasBomb)
            {
                GiveBombFromTo(player1, player2);
            }
            else if (player2.flags.hasBomb)
            {
                GiveBombFromTo(player2, player1);
            }
        }

        #region Properties

        public override string GetDescription()
        {
            return "START_TEXT_HP";
        }

        public override GameMode GetGameMode()
        {
            return GameMode.HotPotato;
        }

        PredictionData<HotPotato> prediction = new PredictionData<HotPotato>();
        public HotPotato GetPredictionInstance() => prediction.GetInstance(this);
        public override BaseGameMode GetGameModePredictionInstance() => prediction.GetInstance(this);

        /// <summary>
        /// Copies the instance timers; the static settings are shared and need no copy.
        /// </summary>
        public void CopyForPrediction(HotPotato src)
        {
            this._bombGivingTimer = src._bombGivingTimer;
            this._bombExplosionTimer = src._bombExplosionTimer;
            this._bombRespawnTimer = src._bombRespawnTimer;
            this._respawnTimer = src._respawnTimer;
        }

        #endregion
    }
}
