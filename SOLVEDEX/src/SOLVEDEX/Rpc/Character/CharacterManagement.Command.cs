/*
 * Equips an inventory item through an RPC command. EquipItemCommand reads the equipment uid from
 * its single argument. FakeCall builds the reply locally by checking the player's inventory count
 * for the configured item. On success, OnSuccess sends an EquipItem player-game command with the
 * equipped uid and plays the equip sound, and EquipItem then applies the change to PlayerGameImpl.
 */
using Assets.GameAssets.Scripts.Context.Audio;
using Minovo.Core.Systems.Gamemessenger;
using Minovo.Core.Systems.RpcCommandManager;
using SOLVEDEX.Popup;
using SOLVEDEX.PlayerGame;
using SOLVEDEX.PlayerGame.Commands;
using SOLVEDEX.Timeline;
using SOLVEDEX.Timeline.Commands;
using SOLVEDEX.Wallet;
using SOLVEDEX.Wallet.Commands;
using PBConfig;
using PBGame;
using RPC.Character;
using RPC.Character.Attributes;
using RPC.Equipment;
using UnityEngine;
using BuyCharacterByAds = RPC.Character.BuyCharacterByAds;
using GetRewardCompleteCharacter = RPC.Character.GetRewardCompleteCharacter;
using GetRewardCompleteCharacterError = RPC.Character.GetRewardCompleteCharacterError;
using GetRewardRetireCharacter = RPC.Character.GetRewardRetireCharacter;
using GetRewardRetireCharacterError = RPC.Character.GetRewardRetireCharacterError;

namespace SOLVEDEX.Rpc.Character
{
    /// <summary>
    /// Player-game command that equips one item by id when it is executed against PlayerGameImpl.
    /// </summary>
    public class EquipItem : PlayerGameCommand
    {
        private readonly string _itemId;

        public EquipItem(string itemId)
        {
            _itemId = itemId;
        }

        public override void Execute(PlayerGameImpl instance)
        {
            instance.EquipItem(_itemId);
        }
    }

    public class EquipItemCommand : RpcCommand<EquipEquipment>, IRpcCommandFake
    {
        protected override void Parse(object[] args)
        {
            base.Parse(args);
            // Argument 0 must be a string, or the cast throws; GetExpectedArgumentsCount returns 1
            // to match.
            Dto.EquipmentUid = (string) args[0];
        }

        protected override int GetExpectedArgumentsCount()
        {
            return 1;
        }

        protected override void OnSuccess()
        {
            UnityEngine.Debug.Log("onscuccess");
            // Uses EquippedUid from the reply rather than the requested EquipmentUid, so the item
            // applied is the one the response reports.
            TriggerMessage(new PlayerGameMessage(new EquipItem(Dto.EquippedUid)));
            CharacterContext.SendPlayMessage(CharacterContext.SoundType.EquipPowerup);
        }

        public void FakeCall(AppController app)
        {
            EquipmentItemConfig config = app.Config.GetFromDictionary<EquipmentItemConfig>(Dto.EquipmentUid);
            PlayerGameManager pgm = app.PlayerGameManager;
            IPlayerGame playerGame = pgm.GetPlayerGame();
            // Succeeds only when at least one copy is in inventory; a count of zero leaves
            // EquippedUid unset and marks failure.
            if (playerGame.InventoryItemCount(config.Uid) > 0)
            {
                Dto.EquippedUid = config.Uid;
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Success;
            }
            else
            {
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Failure;
            }
        }
    }
}
