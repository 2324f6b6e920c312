/*
 * Claims a room's one-time reward. Parse reads the room id, queue id and index. FakeCall turns
 * queue, room and index into a sequence id and looks up the room state for it. It pays the room's
 * claim currencies only if the collected flag is still false. OnSuccess then sends the updated
 * wallet to the wallet system.
 */
using System;
using Minovo.Core.Systems.RpcCommandManager;
using SOLVEDEX;
using PBConfig;
using RPC.Rooms;
using PBGame;
using RPC.Command;

namespace SOLVEDEX.Rpc.Room
{
    public class RoomClaimRewardCommand : RpcCommand<RoomClaimReward>, IRpcCommandFake
    {
        protected override void Parse(object[] args)
        {
            base.Parse(args);
            Dto.RoomId = (string)args[0];
            Dto.QueueId = (string)args[1];
            Dto.Index = (int)(args[2]);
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
            IPlayerGame playerGame = app.PlayerGameManager.GetPlayerGame();
            string sequenceId = app.ArenaManager.GetSequenceId(Dto.QueueId, Dto.RoomId, Dto.Index);
            PBGame.RoomState roomState = playerGame.GetRoomState(sequenceId, Dto.RoomId);
            if (!roomState.isClaimRewardCollected)
            {
                IWalletManager wallet = playerGame.Wallet;
                // Earnings are added before the wallet snapshot is taken, so the returned wallet
                // includes the reward.
                wallet.IncEarnedAmount(room.ClaimReward.Currencies);
                // Setting the flag makes any later claim for the same sequence and room answer
                // Unavailable.
                roomState.isClaimRewardCollected = true;
                PBGame.Wallet dto = wallet.GetDto();
                Dto.UpdatedWallet = dto;
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Success;
                Dto.Error = RoomClaimRewardError.RoomClaimRewardNoError;
            }
            else
            {
                Dto.Error = RoomClaimRewardError.RoomClaimRewardUnavailable;
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Failure;
            }
        }
    }
}
