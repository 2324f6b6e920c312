/*
 * Tutorial mode built on collectable items and a last-survivor rule. Init caches the
 * CollectableItem objects and spawns players, giving each a color index. Update awards items to
 * living players who touch them, then, when too few players remain alive, scores a lone survivor,
 * ends the round and respawns the dead after a delay.
 */
using System.Collections.Generic;

namespace SOLVEDEX
{
    public class TutorialGameMode: BaseGameMode, IPrediction<TutorialGameMode>
    {
        /// <summary>
        /// Static, so every tutorial instance reports the same start health.
        /// </summary>
        private static int _startHealth = 3;

        /// <summary>
        /// Counts Update calls down from RespawnFramesCount (60) before dead players respawn.
        /// </summary>
        private int _respawnTimer;
        private PredictionData<TutorialGameMode> prediction;
        private readonly List<CollectableItem> _collectables = new List<CollectableItem>(40);

        public TutorialGameMode()
        {
        }

        public override int RespawnFramesCount => 60;
        public override int StartHealth => _startHealth;

        public override void Init(GameState state, IConfig config, bool offlineGame)
        {
            // Only objects present at Init whose exact type is CollectableItem are tracked;
            // subclasses and objects added later are not.
            CacheCollectableItems(state);

            // Spawn players
            for (var i = 0; i < state.players.Count; i++)
            {
                var p = state.players[i];
                p.InitialSpawn(state);
                // The color index follows the player's position in the list.
                p.coloridx = i;
            }
        }

        public override void Update(GameState state)
        {
            if (state.GameEnded || (state.TimeLeftForTransition > 0))
            {
                return;
            }

            // Collect items
            for (int ci = 0; ci < _collectables.Count; ci++)
            {
                var collectable = _collectables[ci];
                // Each item is awarded once, to the first living player in list order whose rect
                // overlaps it.
                if (collectable.wasCollected)
                {
                    continue;
                }
                var collectableRect = collectable.GetRect();
                for (var i = 0; i < state.players.Count; i++)
                {
                    var player = state.players[i];
                    if (player.IsDead())
                    {
                        continue;
                    }
                    if (player.GetRect().Intersects(collectableRect))
                    {
                        // DispatchEvent drops this event while GameState's eventList is null.
                        state.DispatchEvent(new EffectEvent { effectType = "CoinCollected", playerId = player.OwnerId, position = collectable.pos });
                        collectable.wasCollected = true;
                        player.IncrementCollect();
                        break;
                    }
                }
            }

            //respawn player who dies
            if (_respawnTimer > 0)
            {
                // While the timer runs, the survivor check is skipped; reaching zero respawns the
                // dead.
                _respawnTimer--;
                if (_respawnTimer <= 0)
                {
                    SpawnPlayers(state);
                }
                return;
            }

            //round should only end if ONE player stays and all other are dead
            Player alive = null;
            // numAlive counts every living player, and targetAlive counts connected ones. With
            // several connected, the round settles when fewer than two are alive; with one
            // connected, when none is.
            var numAlive = 0;
            var targetAlive = 0;
            foreach (Player p in state.players)
            {
                if (!p.IsDead())
                {
                    numAlive++;
                    alive = p;
                }
                if (!p.flags.disconnected)
                    targetAlive++;
            }

            //alone mode
            if ((targetAlive > 1 && numAlive < 2) || 
                (targetAlive == 1 && numAlive < 1)) //one player for off-line play
            {
                // Example: three connected with one alive gives that player a point and a new
                // round. With none alive, only the respawn timer starts.
                if (numAlive == 1) //winner points
                {
                    alive.IncrementScore();
                    state.EndRound();
                }
                _respawnTimer = RespawnFramesCount;
            }
        }

        private void CacheCollectableItems(GameState state)
        {
            _collectables.Clear();
            var type = typeof(CollectableItem);
            foreach (var gameObj in state.objects)
            {
                if (gameObj.GetType() == type)
                {
                    _collectables.Add(gameObj as CollectableItem);
                }
            }
        }

        public void SpawnPlayers(GameState state)
        {
            // Spawn points are unblocked first, and only dead players respawn.
            state.SpawnManager.UnblockSpawnPoints();
            foreach (var player in state.players)
            {
                if (player.IsDead())
                {
                    player.Respawn(state);
                }
            }
        }

        public override void PlayerStomp(GameState state, Player stomper, Player stomped)
        {
            if (!stomped.IsInvulnerable())
            {
                // Any stomp on a vulnerable player kills it outright.
                stomped.Kill(state, stomper, false);
            }
        }

        public override string GetDescription()
        {
            return "to the tutorial of Winning";
        }

        public override string GetName()
        {
            return "Welcome!";
        }

        public override GameMode GetGameMode()
        {
            return GameMode.Tutorial;
        }

        #region --- IPrediction ---

        public TutorialGameMode GetPredictionInstance()
        {
            return prediction.GetInstance(this);
        }
        public override BaseGameMode GetGameModePredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public void CopyForPrediction(TutorialGameMode src)
        {
            // Only the respawn timer and the cached items are carried into the copy.
            _respawnTimer = src._respawnTimer;
            _collectables.CopyInstancesForPrediction(src._collectables);
        }

        #endregion
    }
}
