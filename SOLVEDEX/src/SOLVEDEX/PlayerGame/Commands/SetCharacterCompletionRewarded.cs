/*
 * Marks a character's completion bonus as claimed on a PlayerGameImpl. GetCharacterState creates a
 * state only for configured uids, so an unknown uid changes nothing.
 */
using Minovo.Core.Systems.Gamemessenger;
using PBConfig;
using PBGame;

namespace SOLVEDEX.PlayerGame.Commands
{
    public class SetCharacterCompletionRewarded : PlayerGameCommand
    {
        private readonly string _characterUid;

        public SetCharacterCompletionRewarded(string characterUid)
        {
            _characterUid = characterUid;
        }

        public override void Execute(PlayerGameImpl instance)
        {
            CharacterState characterState = instance.GetCharacterState(_characterUid);
            if (characterState != null)
            {
                characterState.HasClaimedCompletionBonus = true;
            }
        }
    }
}
