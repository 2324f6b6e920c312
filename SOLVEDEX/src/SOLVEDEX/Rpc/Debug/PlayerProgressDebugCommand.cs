/*
 * Debug request that sends a trophy count and an XP value. The reply is ignored and FakeCall does
 * nothing.
 */
using Minovo.Core.Systems.Gamemessenger;
using Minovo.Core.Systems.RpcCommandManager;
using PBGame;
using RPC.Debug;

namespace SOLVEDEX.Rpc.Debug {
    public class PlayerProgressDebugCommand : RpcCommand<PlayerProgressDebug>, IRpcCommandFake {
        protected override void Parse(object[] args) {
            base.Parse(args);

            // These are unboxing casts: args[0] must be a boxed int and args[1] a boxed long. A
            // boxed int passed for XP throws.
            Dto.playerTrophies = (int)args[0];
            Dto.playerXP = (long)args[1];
        }

        protected override int GetExpectedArgumentsCount() => 2;

        protected override void OnSuccess() {
        }

        public void FakeCall(AppController app) {
        }
    }
}
