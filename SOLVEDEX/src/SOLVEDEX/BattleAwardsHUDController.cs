/*
 * Shows battle awards over players during a match. Init subscribes to every award tracker in the
 * game state and gives each player a queue and a coroutine. Triggered award ids are enqueued, and
 * each coroutine spawns its player's awards one at a time, at least 1.5 seconds apart. Each player
 * shows at most one award widget: a new one replaces the old, Update destroys widgets older than
 * _awardsAutoDestroyTime, and Render moves the rest to the player's HUD position through
 * HUDController.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.GameAssets.Scripts.Context.Audio;
using SOLVEDEX;
using UnityEngine;

namespace SOLVEDEX
{
    [RequireComponent(typeof(HUDController))]
    public class BattleAwardsHUDController : MonoBehaviour
    {
        private GameState _cachedGameState;
        private RectTransform _cachedTransform;
        private HUDController _hudController;
        private IDictionary _awardConfigs;
        private GameObject _awardUidPrefab;

        [SerializeField]
        private float _awardsAutoDestroyTime = 4.0f;
        /// <summary>
        /// Keyed by player OwnerId, this holds the one award widget currently shown for each
        /// player.
        /// </summary>
        private readonly Dictionary<int, HUDBattleAward> _battleAwards = new Dictionary<int, HUDBattleAward>();
        /// <summary>
        /// Holds pending award ids per OwnerId. Each queue is drained only by that player's
        /// AwardSpawnRoutine.
        /// </summary>
        private readonly Dictionary<int, Queue<string>> _battleAwardsQueues = new Dictionary<int, Queue<string>>();
        /// <summary>
        /// Expired keys are collected here first because _battleAwards cannot be modified while it
        /// is being enumerated.
        /// </summary>
        private readonly List<int> _awardsToRemove = new List<int>(); 

        private void Awake()
        {
            _cachedTransform = GetComponent<RectTransform>();
            _hudController = GetComponent<HUDController>();
            _awardUidPrefab = Resources.Load<GameObject>("HUDBattleAward");
        }

        public void Init(AppController appController, GameState gameState)
        {
            // SpawnBattleAward indexes this by award id and casts the result to
            // BattleAwardsConfig.
            _awardConfigs = appController.Config.Get<PBConfig.BattleAwardsConfig>();

            UnsubscribeIfNeeded();
            _cachedGameState = gameState;
            if (gameState.BattleAwardsTracker != null)
            {
                foreach (var battleAwardsTracker in gameState.BattleAwardsTracker)
                {
                    battleAwardsTracker.OnBattleAwardTriggeredEvent += OnAwardTriggered;
                }
            }

            //create award queues and players spawn coroutines
            StopAllCoroutines();
            // Routines from an earlier Init still hold the old queues, so they are stopped before
            // the dictionary is cleared and rebuilt.
            _battleAwardsQueues.Clear();
            foreach (var player in gameState.players)
            {
                // Add throws on a duplicate OwnerId, so every player in the state needs a distinct
                // id.
                _battleAwardsQueues.Add(player.OwnerId, new Queue<string>());
                StartCoroutine(AwardSpawnRoutine(player.OwnerId));
            }
        }

        private void Update()
        {
            foreach (var battleAward in _battleAwards)
            {
                // Each HUDBattleAward counts its own TimeOfExistance in scaled seconds.
                if (battleAward.Value.TimeOfExistance > _awardsAutoDestroyTime)
                {
                    _awardsToRemove.Add(battleAward.Key);
                }
            }

            foreach (var removeAward in _awardsToRemove)
            {
                DestroyHudAward(removeAward);
            }
            _awardsToRemove.Clear();
        }

        public void Render(GameState gameState)
        {
            foreach (var player in gameState.players)
            {
                HUDBattleAward hudBattleAward;
                if (_battleAwards.TryGetValue(player.OwnerId, out hudBattleAward))
                {
                    hudBattleAward.RectTransform.anchoredPosition = _hudController.WorldPosToHudCanvasPos(player.pos);   
                }
            }
        }

        private void UnsubscribeIfNeeded()
        {
            if (_cachedGameState != null)
            {
                if (_cachedGameState.BattleAwardsTracker != null)
                {
                    foreach (var battleAwardsTracker in _cachedGameState.BattleAwardsTracker)
                    {
                        battleAwardsTracker.OnBattleAwardTriggeredEvent -= OnAwardTriggered;
                    }
                }
                _cachedGameState = null;
            }
        }

        private void OnAwardTriggered(string awardUid, int playerId)
        {
            // The indexer throws for a player id that has no queue, meaning one that was not in
            // the state passed to Init.
            var queue = _battleAwardsQueues[playerId];
            queue.Enqueue(awardUid);
        }

        private IEnumerator AwardSpawnRoutine(int playerId)
        {
            Queue<string> queue = _battleAwardsQueues[playerId];
            while (true)
            {
                if (queue.Count > 0)
                {
                    string award = queue.Dequeue();
                    SpawnBattleAward(award, playerId);
                    // After each spawn the routine waits 1.5 seconds. While the queue is empty, it
                    // checks once per frame.
                    yield return new WaitForSeconds(1.5f);
                }
                yield return null;
            }
        }

        private void SpawnBattleAward(string awardUid, int playerId)
        {
            HUDBattleAward hudBattleAward = CreateHudBattleAward();

            var awardConfig = (PBConfig.BattleAwardsConfig)_awardConfigs[awardUid];

            hudBattleAward.Init(awardConfig);

            // Any award still showing for this player is destroyed first, so one player's awards
            // never overlap.
            if (_battleAwards.ContainsKey(playerId))
            {
                DestroyHudAward(playerId);
            }
            _battleAwards.Add(playerId, hudBattleAward);

            // The play message is sent only for awards earned by the local player.
            if (playerId == _cachedGameState.GetLocalPlayer().OwnerId)
            {
                LevelArbiterContext.SendPlayMessage(awardUid);
            }
        }

        private void DestroyHudAward(int playerId)
        {
            Destroy(_battleAwards[playerId].gameObject);
            _battleAwards.Remove(playerId);
        }

        private HUDBattleAward CreateHudBattleAward()
        {
            // The widget is created under the HUD's RectTransform, so Render's anchoredPosition is
            // relative to that canvas.
            GameObject awardGo = Instantiate(_awardUidPrefab, _cachedTransform);
            var battleAward = awardGo.GetComponent<HUDBattleAward>();
            return battleAward;
        }

        private void OnDestroy()
        {
            UnsubscribeIfNeeded();
        }
    }
}
