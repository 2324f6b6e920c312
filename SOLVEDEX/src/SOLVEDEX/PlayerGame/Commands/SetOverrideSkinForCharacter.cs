/*
 * Holds a hero id and a skin id until Execute passes them to
 * PlayerGameImpl.SetOverrideSkinForCharacter, which stores the skin on that character's state.
 */
using Minovo.Core.Systems.Gamemessenger;

namespace SOLVEDEX.PlayerGame.Commands
{
    public class SetOverrideSkinForCharacter : PlayerGameCommand
    {
        private readonly string _heroId;
        private readonly string _skinId;

        public SetOverrideSkinForCharacter(string heroId, string skinId)
        {
            _heroId = heroId;
            _skinId = skinId;
        }

        public override void Execute(PlayerGameImpl instance)
        {
            instance.SetOverrideSkinForCharacter(_heroId, _skinId);
        }
    }
}
