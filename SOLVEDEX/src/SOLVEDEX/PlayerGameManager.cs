using System;
using System.Collections.Generic;
using System.Linq;
using MinoVo;
using Minovo.Core.Systems.Gamemessenger;
using PBConfig;
using SOLVEDEX.PlayerGame.Commands;
using UnityEngine;

namespace SOLVEDEX
{
    /// <summary>
    /// Owns the player's saved game: saving it (locally and to the server), spending, match results,
    /// player XP and levels, the active and rented character. Receives PlayerGameManagerMessages.
    /// </summary>
    public class PlayerGameManager : MonoBehaviour, IGameMessageListener
    {
        private IRPCService _rpcService;
        private PlayerGameImpl _player;
        private AppController _appController;
        private bool _restarting;

        /// <summary>While true (during an offline match) only forced saves are made.</summary>
        public bool DisableSaving { get; set; }

        /// <summary>Character rented for the next match, if any.</summary>
        public string LastRentedCharacter { get; private set; }

        /// <summary>The character the player plays: the rented one, else the one chosen in the profile.</summary>
        public string ActiveCharacter
        {
            get { return LastRentedCharacter ?? _appController.AccountManager.JKOProfile.skin; }
        }

        /// <summary>XP gathered inside the current level.</summary>
        public long CurrentXP
        {
            get { return _player.ExtraXP; }
        }

        /// <summary>XP the current level needs before the next one.</summary>
        public long NextLevelXP
        {
            get
            {
                PlayerLevelConfig current = GetLevelConfig(_player.CurrentLevel);
                PlayerLevelConfig next = GetLevelConfig(_player.CurrentLevel + 1);
                if (current == null || next == null)
                {
                    return System.Math.Max(1, CurrentXP);
                }
                return next.RequiredXP - current.RequiredXP;
            }
        }

        public void Init(IRPCService rpcService, PlayerGameImpl player, AppController appController)
        {
            _rpcService = rpcService;
            _player = player;
            _appController = appController;
        }

        public IPlayerGame GetPlayerGame()
        {
            return _player;
        }

        public void OnMessage(IGameMessage message)
        {
            var playerGameManagerMessage = message as PlayerGameManagerMessage;
            if (playerGameManagerMessage != null)
            {
                playerGameManagerMessage.Apply(this);
            }
        }

        #region Saving

        /// <summary>Stores the game locally and sends it to the server (skipped while saving is disabled, unless forced).</summary>
        public void Save(bool force = false)
        {
            if (_player == null || _restarting || (DisableSaving && !force))
            {
                return;
            }

            _player.IncSaveNumber();
            _player.SetSaveTime(_appController.TimeManager.CurrentTimeStamp());
            byte[] bytes = _player.ToBytes();
            LocalGameSave.Store(_player, bytes);

            RPCRequest request = RPCFactory.SaveGame(ProtoBufWrapper.BytesToCompressedBase64(bytes));
            if (AppDefinesConverter.RpcCommandFakeServer)
            {
                // The commands ran on this client (their FakeCall), so the server's part of the player goes with the save.
                request.Params["saved_player"] = ProtoBufWrapper.BytesToCompressedBase64(_player.PlayerToBytes());
            }

            _rpcService.AddRequest(request);
            _rpcService.ExecuteRequests();
        }

        /// <summary>Nothing to tell the server: the save that follows carries the state.</summary>
        public void SendAppToBackground()
        {
        }

        /// <summary>Tells the server the session goes on, then runs onResumed.</summary>
        public void ResumeAppFromBackground(Action onResumed)
        {
            if (_player == null)
            {
                onResumed.SafeInvoke();
                return;
            }
            _rpcService.AddRequest(RPCFactory.Resume(response => onResumed.SafeInvoke()));
            _rpcService.ExecuteRequests();
        }

        /// <summary>The app is about to reload: nothing more is saved for this user.</summary>
        public void RestartApp()
        {
            _restarting = true;
        }

        #endregion

        #region Wallet and match

        /// <summary>Takes the price from the wallet if the player can pay it.</summary>
        public bool Spend(Price price)
        {
            IWalletManager wallet = _player.Wallet;
            if (!wallet.CanSpend(price))
            {
                return false;
            }
            if (price.IsFree())
            {
                return true;
            }
            foreach (KeyValuePair<string, long> currency in price.Currencies)
            {
                wallet.IncSpentAmount(currency.Key, currency.Value);
            }
            return true;
        }

        /// <summary>Counts the finished match and saves again.</summary>
        public void UpdateCountersOnMatchEnd(GameState gameState)
        {
            _player.PlayerValues.PlayerMatches++;
            DisableSaving = false;
            Save();
        }

        /// <summary>Gives the local player the coins and XP the server granted for the match.</summary>
        public void ApplyMatchResult(RPC.Match.OutMatchResult result)
        {
            if (result == null || result.PlayerResults == null)
            {
                return;
            }

            string localUid = _appController.AccountManager.JKOProfile.uid;
            RPC.Match.OutPlayerMatchResult own = result.PlayerResults.FirstOrDefault(playerResult => playerResult.Uid == localUid);
            if (own == null)
            {
                return;
            }

            if (own.CoinsChangeDelta > 0)
            {
                _player.Wallet.IncEarnedAmount(WalletManager.REGULAR_CURRENCY, own.CoinsChangeDelta);
            }
            if (own.XpChangeDelta > 0)
            {
                PBGame.CharacterState characterState = string.IsNullOrEmpty(own.CharacterUid) ? null : _player.GetCharacterState(own.CharacterUid);
                if (characterState != null)
                {
                    _appController.CharactersManager.GetCharacter(own.CharacterUid).AddCxp(own.XpChangeDelta);
                }
                AddXP(own.XpChangeDelta);
            }
            if (result.PlayerLevelUpReward != null && result.PlayerLevelUpReward.Currencies != null)
            {
                _player.Wallet.IncEarnedAmount(result.PlayerLevelUpReward.Currencies);
            }
            if (result.CharacterLevelUpReward != null && result.CharacterLevelUpReward.Currencies != null)
            {
                _player.Wallet.IncEarnedAmount(result.CharacterLevelUpReward.Currencies);
            }
        }

        private void AddXP(long xp)
        {
            _player.ExtraXP += xp;
            while (GetLevelConfig(_player.CurrentLevel + 1) != null && _player.ExtraXP >= NextLevelXP)
            {
                _player.ExtraXP -= NextLevelXP;
                _player.Level = _player.CurrentLevel + 1;
            }
        }

        private PlayerLevelConfig GetLevelConfig(int level)
        {
            return _appController.Config.Get<PlayerLevelConfig>().Values.Cast<PlayerLevelConfig>()
                .FirstOrDefault(config => config.Level == level);
        }

        #endregion

        #region Characters and equipment

        public void RentCharacter(string characterUid)
        {
            LastRentedCharacter = characterUid;
        }

        /// <summary>Sent as a match is left, also mid-match: the rent is over, and saving (off during the match) is on again.</summary>
        public void RemoveRentedCharacter()
        {
            LastRentedCharacter = null;
            DisableSaving = false;
        }

        public string GetLastEquippedItemId(EquipmentItemType itemType)
        {
            string itemId;
            _player.LastEquippedItems.TryGetValue((int)itemType, out itemId);
            return itemId;
        }

        #endregion
    }
}
