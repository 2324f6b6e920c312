/*
 * Debug request that sends a complete wallet to replace the player's current one.
 */
using Minovo.Core.Systems.Gamemessenger;
using Minovo.Core.Systems.RpcCommandManager;
using PBGame;
using RPC.Debug;

namespace SOLVEDEX.Rpc.Debug {
    public class WalletUpdateCommand : RpcCommand<WalletChange>, IRpcCommandFake {
        protected override void Parse(object[] args) {
            base.Parse(args);
            Dto.NewWallet = (PBGame.Wallet)args[0];
        }

        protected override int GetExpectedArgumentsCount() => 1;

        protected override void OnSuccess() {
        }

        public void FakeCall(AppController app) {
            // FakeCall only marks success. NewWallet is not applied here, and OnSuccess does
            // nothing.
            Dto.ResponseStatus.Status = RPC.Command.ResultType.Success;
        }
    }
}
