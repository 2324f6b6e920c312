/*
 * Buys a number of copies of one equipment item. Parse takes the uid and an int amount. FakeCall
 * checks the amount first, then the player level against the item's required level, then spends
 * the price once per copy, writing the error code and status through SetStatus. On success the
 * reply's wallet and the bought id and amount are broadcast as UpdateWallet and AddItemToInventory
 * messages.
 */
using Minovo.Core.Systems.RpcCommandManager;
using SOLVEDEX.Wallet;
using SOLVEDEX.Wallet.Commands;
using PBConfig;
using PBGame;
using RPC.Character;
using RPC.Equipment;
using SOLVEDEX.PlayerGame;
using SOLVEDEX.PlayerGame.Commands;

namespace SOLVEDEX.Rpc.Character
{
    public class PurchaseEquipmentCommand : RpcCommand<global::RPC.Equipment.PurchaseEquipment>, IRpcCommandFake
    {
        protected override void Parse(object[] args)
        {
            base.Parse(args);
            Dto.EquipmentUid = (string) args[0];
            // Argument 1 is unboxed as int, so any other boxed type throws.
            Dto.EquipmentAmount = (int) args[1];
        }

        protected override int GetExpectedArgumentsCount()
        {
            return 2;
        }

        protected override void OnSuccess()
        {
            TriggerMessage(new WalletMessage(new UpdateWallet(Dto.WalletUpdate)));
            TriggerMessage(new PlayerGameMessage(new AddItemToInventory(Dto.BoughtId, Dto.BoughtAmount)));
        }

        public void FakeCall(AppController app)
        {
            EquipmentItemConfig config = app.Config.GetFromDictionary<EquipmentItemConfig>(Dto.EquipmentUid);

            PlayerGameManager pgm = app.PlayerGameManager;
            IPlayerGame playerGame = pgm.GetPlayerGame();
            IWalletManager walletManager = playerGame.Wallet;

            PBGame.Wallet wallet = walletManager.GetDto();

            // A zero or negative amount fails before the level and money checks run.
            if (Dto.EquipmentAmount <= 0)
            {
                SetStatus(PurchaseEquipmentError.PurchaseEquipmentWrongCount, RPC.Command.ResultType.Failure);
                return;
            }

            // Example: a player at level 3 buying an item with RequiredLevel 5 fails as locked by
            // level.
            if (playerGame.Level < config.RequiredLevel)
            {
                SetStatus(PurchaseEquipmentError.PurchaseEquipmentLockedByLevel, RPC.Command.ResultType.Failure);
                return;
            }

            if(TryToBuy(Dto.EquipmentAmount, config, app))
            {
                Dto.BoughtAmount = Dto.EquipmentAmount;
                Dto.BoughtId = Dto.EquipmentUid;
                Dto.WalletUpdate = wallet;
                SetStatus(PurchaseEquipmentError.PurchaseEquipmentNoError, RPC.Command.ResultType.Success);
            }
            else
            {
                SetStatus(PurchaseEquipmentError.PurchaseEquipmentNotEnoughMoney, RPC.Command.ResultType.Failure);
            }
        }

        private void SetStatus(PurchaseEquipmentError errorType, RPC.Command.ResultType resultType)
        {
            Dto.Error = errorType;
            Dto.ResponseStatus.Status = resultType;
        }

        /// <summary>
        /// Calls Spend once per copy with the single-item price and stops at the first refusal; an
        /// amount of 3 means up to three separate Spend calls.
        /// </summary>
        private static bool TryToBuy(int amount, EquipmentItemConfig config, AppController app)
        {
            for (int i = 0; i < amount; i++)
            {
                if (app.PlayerGameManager.Spend(config.Price) == false)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
