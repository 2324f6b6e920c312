/*
 * Runs a round-based race to pick up the CollectableItem objects already in the game state. A
 * round ends when every item is taken or the match timer runs out, and the player with the most
 * collects that round gains one score point. Init reads timing from the "default" GameModeConfig,
 * caches and counts the items, then spawns players. Each later Update call handles respawns, then
 * pickups, then the timer, then the win check, in that order. A stomp on a player holding collects
 * stuns them and calls GiveCollect with the stomper. CopyForPrediction mirrors the item list and
 * both counters onto a prediction instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SOLVEDEX
{
    public class CollectItems : BaseGameMode, IPrediction<CollectItems>
    {
        public override int RespawnFramesCount => respawnTime;
        /// <summary>
        /// Converts the tick counter back to config units by dividing by 60, e.g. 3600 remaining
        /// ticks reads as 60.0.
        /// </summary>
        public override double RemainingRoundTime => matchRemainingTime / 60.0;

        /// <summary>
        /// These settings are static, so values written by Init are shared by every CollectItems
        /// instance, prediction copies included, and stay set for later matches.
        /// </summary>
        private static int respawnTime = 120;
        private static int matchTimeLimit = 3600;
        private static int scoreToWin = 3;

        /// <summary>
        /// Holds references to items that also live in state.objects and is filled only by
        /// CacheCollectableItems; 40 is just the starting capacity.
        /// </summary>
        public List<CollectableItem> collectables = new List<CollectableItem>(40);
        /// <summary>
        /// Goes up once per cached item and down once per pickup; reaching zero ends the round in
        /// Update.
        /// </summary>
        public int remainingItemsToCollect;
        /// <summary>
        /// Counts down in ticks from matchTimeLimit and only while items remain.
        /// </summary>
        public double matchRemainingTime;

        /// <summary>
        /// Config must be read before matchRemainingTime is set at the end, so the timer starts
        /// from the configured limit rather than the default 3600.
        /// </summary>
        public override void Init(GameState state, IConfig config, bool offlineGame)
        {
            var gameConfig = config.GetFromDictionary<PBConfig.GameModeConfig>("default");
            if (gameConfig != null && gameConfig.CollectItems != null)
            {
                // Config values are multiplied by 60 to get ticks, e.g. a MatchTimeLimit of 60
                // gives 3600.
                matchTimeLimit = gameConfig.CollectItems.MatchTimeLimit * 60;
                respawnTime =  gameConfig.CollectItems.RespawnTime * 60;
            }

            // Each player's colour index is its position in the player list.
            for (int i = 0; i < state.players.Count; i++)
            {
                state.players[i].coloridx = i;
            }

            CacheCollectableItems(state);
            InitialSpawnPlayers(state);
            matchRemainingTime = matchTimeLimit;
            Debug.Log("Starging Collect MODE");
        }

        public override void Update(GameState state)
        {
            // While the game has ended or a round transition is pending, nothing below runs,
            // including the timer.
            if (state.GameEnded || state.TimeLeftForTransition > 0)
            {
                return;
            }

            Player winnerCandidate = null;

            // Process respawn
            foreach (Player p in state.players)
            {
                if (p.timeSinceDead > RespawnFramesCount)
                {
                    p.Respawn(state);
                }
            }

            // Check if some player collected an item
            for (int i = 0; i < collectables.Count; ++i)
            {
                CollectableItem item = collectables[i];
                // Taken items are skipped for good, since this class never clears wasCollected.
                if (item.wasCollected)
                {
                    continue;
                }
                Rect itemrect = item.GetRect();
                for (int j = 0; j < state.players.Count; ++j)
                {
                    Player p = state.players[j];
                    if (p.IsDead())
                    {
                        continue;
                    }

                    // The first living player in list order whose rect overlaps takes the item,
                    // and the break stops a second player from also taking it on the same tick.
                    if (p.GetRect().Intersects(itemrect))
                    {
                        state.DispatchEvent(new EffectEvent() { effectType = "CoinCollected", playerId = p.OwnerId, position = item.pos });
                        item.wasCollected = true;
                        p.IncrementCollect();
                        remainingItemsToCollect--;
                        break;
                    }
                }
            }

            // Check if match time expired
            if (matchRemainingTime > 0 && remainingItemsToCollect > 0) // only count timer if there are still items to collect
            {
                // Because the timer only runs while items remain, this branch and the
                // all-collected branch below never both fire on one tick.
                matchRemainingTime--;
                if (matchRemainingTime <= 0)
                {
                    // time's out! who collected the most items so far?
                    winnerCandidate = FindWinner(state);
                    // FindWinner also awards that player's score point before the transition
                    // starts.
                    state.StartEndRoundTransition(winnerCandidate.OwnerId);
                }
            }

            // Check if all the items were collected
            if (remainingItemsToCollect <= 0)
            {
                winnerCandidate = FindWinner(state);
                state.StartEndRoundTransition(winnerCandidate.OwnerId);
            }

            // winnerCandidate is set only on a tick where a round ended. With scoreToWin 3, the
            // third round won ends the whole game.
            if (winnerCandidate != null && winnerCandidate.PlayerStats.score >= scoreToWin)
            {
                state.EndGame(winnerCandidate.OwnerId, 7);
            }
        }

        /// <summary>
        /// Spawn points are unblocked first so every player's InitialSpawn can use them.
        /// </summary>
        void InitialSpawnPlayers(GameState state)
        {
            state.SpawnManager.UnblockSpawnPoints();
            foreach (Player p in state.players)
            {
                p.InitialSpawn(state);
            }
        }

        /// <summary>
        /// Invulnerable players and players with no collects are left alone; otherwise the victim
        /// is stunned for 60 ticks and loses a collect to the stomper.
        /// </summary>
        public override void PlayerStomp(GameState state, Player stomper, Player stomped)
        {
            if (!stomped.IsInvulnerable())
            {
                if (stomped.PlayerStats.collects > 0)
                {
                    stomped.StunFor(60);
                    // in case this stunFor was ignored by player, we still want to give him a collect
                    stomped.GiveCollect(stomper);
                    state.DispatchEvent(new EffectEvent() {
                        effectType = "CoinsStolen",
                        position = stomped.pos,
                        playerId = stomped.OwnerId,
                        followPlayer = true
                    });
                }
            }
        }

        public override string GetDescription()
        {
            return "Best collector wins";
        }

        public override GameMode GetGameMode()
        {
            return GameMode.CollectItems;
        }

        /// <summary>
        /// The strict &gt; keeps the earliest player in list order on a tie, and starting at -1
        /// lets a player with 0 collects win. The result is null only when there are no players.
        /// Each call also increments the chosen player's score, so calling it twice awards two
        /// points.
        /// </summary>
        Player FindWinner(GameState state)
        {
            Player bestSoFar = null;
            int maxScore = -1;

            foreach (Player p in state.players)
            {
                if (p.PlayerStats.collects > maxScore)
                {
                    maxScore = p.PlayerStats.collects;
                    bestSoFar = p;
                }
            }

            if (bestSoFar != null)
            {
                bestSoFar.IncrementScore();
            }

            return bestSoFar;
        }

        /// <summary>
        /// Only objects whose exact type is CollectableItem are cached, not subclasses. The counter
        /// is incremented, not reset, so it adds to whatever value it already held.
        /// </summary>
        void CacheCollectableItems(GameState state)
        {
            collectables.Clear();
            Type type = typeof(CollectableItem);
            foreach (BaseObject o in state.objects)
            {
                if (o.GetType() == type)
                {
                    collectables.Add(o as CollectableItem);
                    remainingItemsToCollect++;
                }
            }
        }

        PredictionData<CollectItems> prediction = new PredictionData<CollectItems>();
        public CollectItems GetPredictionInstance() => prediction.GetInstance(this);
        public override BaseGameMode GetGameModePredictionInstance() => prediction.GetInstance(this);

        /// <summary>
        /// Copies the per-match state; the static settings need no copy because all instances share
        /// them.
        /// </summary>
        public void CopyForPrediction(CollectItems src)
        {
            collectables.CopyInstancesForPrediction(src.collectables);
            this.remainingItemsToCollect = src.remainingItemsToCollect;
            this.matchRemainingTime = src.matchRemainingTime;
        }
    }
}
