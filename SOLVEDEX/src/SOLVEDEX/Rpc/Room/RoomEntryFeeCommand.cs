/*
 * Charges the entry fee for a room. Parse reads the room id, queue id and index, but FakeCall uses
 * only the room id. It looks up the room config, tries to spend its EntryFee, and on success
 * returns the wallet and the room uid. When spending fails, the answer is NotEnoughMoney with
 * failure. OnSuccess sends the returned wallet to the wallet system.
 */
using System;
using Minovo.Core.Systems.RpcCommandManager;
using SOLVEDEX;
using PBConfig;
using RPC.Rooms;
using PBGame;

namespace SOLVEDEX.Rpc.Room
{
    public class RoomEntryFeeCommand : RpcCommand<RoomEntryFee>, IRpcCommandFake
    {
        protected override void Parse(object[] args)
        {
            base.Parse(args);
            Dto.RoomId = (string)args[0];
            Dto.QueueId = (string)args[1];
            Dto.Index = (int)args[2];
        }

        protected override int GetExpectedArgumentsCount()
        {
            return 3;
        }

        protected override void OnSuccess()
        {
            TriggerMessage(new Wallet.WalletMessage(new Wallet.Commands.UpdateWallet(Dto.UpdatedWallet)));
        }

        public void FakeCall(AppController app)
        {
            RoomConfig room = app.Config.GetFromDictionary<RoomConfig>(Dto.RoomId);
            PlayerGameManager walletTransactionManager = app.PlayerGameManager;
            bool success = walletTransactionManager.Spend(room.EntryFee);
            if (success)
            {
                IPlayerGame playerGame = walletTransactionManager.GetPlayerGame();
                IWalletManager wallet = playerGame.Wallet;
                // The wallet is read after Spend, so the response shows the balance with the fee
                // already taken.
                PBGame.Wallet dto = wallet.GetDto();
                Dto.UpdatedWallet = dto;
                Dto.RoomEntered = room.Uid;
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Success;
                Dto.Error = RoomEntryFeeError.RoomEntryFeeNoError;
            }
            else
            {
                Dto.Error = RoomEntryFeeError.RoomEntryFeeNotEnoughMoney;
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Failure;

            }
        }
    }
}
