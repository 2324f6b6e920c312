/*
 * Claims earned free gacha rolls with no request arguments. On success it pushes the returned
 * wallet to the wallet system. FakeCall reads the player's stored gacha state. When the next free
 * roll time has been reached, it reports the earned rolls and the current wallet as a success;
 * otherwise it reports a timeout-not-finished failure.
 */
using Minovo.Core.Systems.RpcCommandManager;
using RPC.Gacha;
using PBGame;

namespace SOLVEDEX.Rpc.Gacha {
    public class ClaimFreeRollsCommand : RpcCommand<ClaimFreeRolls>, IRpcCommandFake {

        private AppController _appControll;
        private IPlayerGame _playerGame;
        private PBGacha _playerGachaConfig;
        protected override void OnSuccess() {
            // Only the wallet is forwarded; the free-roll fields in the reply are not sent
            // anywhere here.
            TriggerMessage(new Wallet.WalletMessage(new Wallet.Commands.UpdateWallet(Dto.UpdatedWallet)));
        }

        public override bool ShouldShowLoadingModal() => false;
        // This exection is done if the commnad failed to execute and we need to obtein the result of  the execution locally.
        public void FakeCall(AppController app) {

            _appControll = app;
            GachaManager gachaManager = app.GachaManager;
            _playerGame = app.PlayerGameManager.GetPlayerGame();
            _playerGachaConfig = _playerGame.Gacha;
            // Stored in the Dto as an int, and that int value is what the check below compares
            // with the current time stamp.
            Dto.NextFreeRollTime = (int)_playerGachaConfig.NextFreeRollTime;

            // Equal times count as reached. A stored 1000 with a current time of 1000 takes the
            // success branch.
            if (Dto.NextFreeRollTime <= app.TimeManager.CurrentTimeStamp()) {
                Dto.FreeRollsAvailable = _playerGame.Gacha.FreeRollsEarned;
                IWalletManager wallet = _playerGame.Wallet;
                Dto.UpdatedWallet = wallet.GetDto();
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Success;
                Dto.Error = ClaimFreeRollsError.ClaimFreeRollsNoError;
            } else {
                Dto.Error = ClaimFreeRollsError.ClaimFreeRollsTimeoutNotFinished;
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Failure;
            }
        }
    }
}
