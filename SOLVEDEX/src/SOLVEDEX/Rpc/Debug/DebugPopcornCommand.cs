/*
 * Debug request carrying one PBPopcorn value. Nothing is done with the reply, and FakeCall sets no
 * Dto field.
 */
using Minovo.Core.Systems.RpcCommandManager;
using PBGame;
using RPC.Debug;

namespace SOLVEDEX.Rpc.Debug {
    public class DebugPopcornCommand : RpcCommand<DebugPopcorn>, IRpcCommandFake {
        protected override void Parse(object[] args) {
            base.Parse(args);
            // The single argument must be a PBPopcorn, or the cast throws.
            Dto.Popcorn = (PBPopcorn)args[0];
        }

        protected override int GetExpectedArgumentsCount() => 1;

        protected override void OnSuccess() {
        }

        public void FakeCall(AppController app) {
        }
    }
}
