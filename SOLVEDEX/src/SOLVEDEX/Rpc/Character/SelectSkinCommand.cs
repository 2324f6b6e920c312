/*
 * Sets a character's override skin. Parse takes the skin uid and then the character uid. FakeCall
 * always reports success without checks, and OnSuccess sends SetOverrideSkinForCharacter with the
 * requested values.
 */
using Minovo.Core.Systems.RpcCommandManager;
using SOLVEDEX.PlayerGame;
using SOLVEDEX.PlayerGame.Commands;
using PBConfig;
using PBGame;
using RPC.Character;

namespace SOLVEDEX.Rpc.Character
{
    public class SelectSkinCommand : RpcCommand<RPC.Character.SelectSkin>, IRpcCommandFake
    {
        protected override void Parse(object[] args)
        {
            base.Parse(args);
            Dto.SkinUid = (string) args[0];
            // The skin comes first and the character second, the reverse of the message's argument
            // order.
            Dto.CharacterUid = (string) args[1];
        }

        protected override int GetExpectedArgumentsCount()
        {
            return 2;
        }

        protected override void OnSuccess()
        {
            TriggerMessage(new PlayerGameMessage(new SetOverrideSkinForCharacter(Dto.CharacterUid, Dto.SkinUid)));
        }

        public void FakeCall(AppController app)
        {
            Dto.ResponseStatus.Status = RPC.Command.ResultType.Success;
        }
    }
}
