/*
 * Command that copies a character's ad counters from a CharacterState into the manager. The
 * state's fields are read when Execute runs, not when the command is built.
 */
using PBGame;

namespace SOLVEDEX.CharacterSystem.Commands
{
    public class WatchedAdsForCharacter : CharacterManagerCommand
    {
        private readonly CharacterState _characterState;

        public WatchedAdsForCharacter(CharacterState characterState)
        {
            _characterState = characterState;
        }

        public override void Execute(CharactersManager instance)
        {
            instance.UpdateAdsWatchedForCharacter(_characterState.CharacterUid, _characterState.AdsWatched, _characterState.LastTimeAdWatched, _characterState.NextTimeAdAvailable);
        }
    }
}
