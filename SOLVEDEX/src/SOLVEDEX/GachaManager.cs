using System;
using System.Collections;
using Minovo.Core.Systems.Gamemessenger;
using Minovo.Core.Systems.RpcCommandManager;
using MinoVo.Core;
using MinoVo.Gacha;
using SOLVEDEX.Rpc.Gacha;
using UnityEngine;

namespace SOLVEDEX
{
    /// <summary>
    /// The gacha timers kept in the player's game: free bronze rolls (a waiting count, or the time of the
    /// next one), the video timer and the roulette seed. Receives GachaMessages; GachaUpdated tells whether
    /// a free roll is waiting: a new listener at once, then on each change and when the timer runs out.
    /// </summary>
    public class GachaManager : IGameMessageListener
    {
        private const string FreeRollNotificationId = "GACHA_FREE_ROLL";

        private readonly AppController _appController;
        private readonly TimeManager _timeManager;
        private readonly IPlayerGame _player;
        private readonly IRandomService _random;

        private Action<bool> _gachaUpdated;
        private Coroutine _freeRollWait;

        public event Action<bool> GachaUpdated
        {
            add { _gachaUpdated += value; value(CanRollForFree(GachaType.BRONZE)); }
            remove { _gachaUpdated -= value; }
        }

        public GachaManager(AppController appController, TimeManager timeManager, IConfig config, IPlayerGame player, IRandomService random)
        {
            _appController = appController;
            _timeManager = timeManager;
            _player = player;
            _random = random;
        }

        /// <summary>Seconds until the next free bronze roll (0 when it is due).</summary>
        public float bronzeRollTimeLeft
        {
            get { return (float)System.Math.Max(0, _player.Gacha.NextFreeRollTime - _timeManager.CurrentTimeStamp()); }
        }

        /// <summary>Seconds until the next gacha video may be watched (0 when allowed).</summary>
        public float adsRollTimeLeft
        {
            get { return (float)System.Math.Max(0, _player.Gacha.NextAdsTimestamp - _timeManager.CurrentTimeStamp()); }
        }

        /// <summary>Asks the server for the gacha timers and seed.</summary>
        public void Init()
        {
            RpcCommands.Send<StartGachaEventCommand>();
        }

        public bool CanRollForFree(GachaType gachaType)
        {
            return gachaType == GachaType.BRONZE && (_player.Gacha.FreeRollsEarned > 0 || bronzeRollTimeLeft <= 0);
        }

        public void OnMessage(IGameMessage message)
        {
            var gachaMessage = message as GachaMessage;
            if (gachaMessage != null)
            {
                gachaMessage.Apply(this);
            }
        }

        public void SetFreeRolls(double lastFreeRoll, double nextFreeRoll, int freeRollsAvailable)
        {
            _player.Gacha.LastFreeRollTimestamp = lastFreeRoll;
            _player.Gacha.NextFreeRollTime = nextFreeRoll;
            _player.Gacha.FreeRollsEarned = freeRollsAvailable;
            bool canRollForFree = CanRollForFree(GachaType.BRONZE);
            if (_gachaUpdated != null)
            {
                _gachaUpdated(canRollForFree);
            }
            if (_freeRollWait != null)
            {
                _appController.StopCoroutine(_freeRollWait);
            }
            _freeRollWait = canRollForFree ? null : _appController.StartCoroutine(TellWhenFreeRollIsDue());
        }

        private IEnumerator TellWhenFreeRollIsDue()
        {
            yield return new WaitUntil(() => CanRollForFree(GachaType.BRONZE));
            _freeRollWait = null;
            if (_gachaUpdated != null)
            {
                _gachaUpdated(true);
            }
        }

        /// <summary>Moves the next free roll (debug panel).</summary>
        public void NextFreeRollTime(double timestamp)
        {
            SetFreeRolls(_player.Gacha.LastFreeRollTimestamp, timestamp, _player.Gacha.FreeRollsEarned);
        }

        /// <summary>Moves the next allowed video (debug panel).</summary>
        public void NextAdsWatchTime(double timestamp)
        {
            _player.Gacha.NextAdsTimestamp = timestamp;
        }

        public void SetAds(double lastAdsWatched, double nextAdsTimestamp)
        {
            _player.Gacha.LastTimeAdsWatched = lastAdsWatched;
            _player.Gacha.NextAdsTimestamp = nextAdsTimestamp;
        }

        public void UpdateSeed(int seed)
        {
            _player.Gacha.RouletteRandomSeed = seed;
            _random.SetSeed(seed);
        }

        /// <summary>Reminds the player when the next free roll is due.</summary>
        public void ScheduleGachaFreeRollNotifications()
        {
            int timeLeft = (int)bronzeRollTimeLeft;
            if (timeLeft <= 0 || _appController._notificationManager == null)
            {
                return;
            }

            ILocalizationManager localization = _appController.LocalizationManager;
            _appController._notificationManager.ScheduleNotification(FreeRollNotificationId,
                localization.getLocalizedText("GACHA_NOTIFICATION_TITLE"),
                localization.getLocalizedText("GACHA_NOTIFICATION_MESSAGE"), timeLeft);
        }
    }
}
