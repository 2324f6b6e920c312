/*
 * Debug request that sends a character state and a list of owned character ids. OnSuccess ignores
 * the reply, and FakeCall leaves the Dto untouched, including its response status.
 */
using System.Collections.Generic;
using Minovo.Core.Systems.Gamemessenger;
using Minovo.Core.Systems.RpcCommandManager;
using PBGame;
using RPC.Debug;

namespace SOLVEDEX.Rpc.Debug {
    public class CharacterDebugCommand : RpcCommand<CharacterDebug>, IRpcCommandFake {
        protected override void Parse(object[] args) {
            base.Parse(args);

            // args[0] must be a CharacterState and args[1] a List<string>; other types make the
            // casts throw.
            Dto.characterState = (CharacterState)args[0];
            Dto.charactersOwned = (List<string>)args[1];
        }

        protected override int GetExpectedArgumentsCount() => 2;

        protected override void OnSuccess() {
        }

        public void FakeCall(AppController app) {
        }
    }
}
