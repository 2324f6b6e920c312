/*
 * Base for commands that change a CharactersManager, each run by Execute against the instance it
 * is given.
 */
namespace SOLVEDEX.CharacterSystem.Commands
{
    public abstract class CharacterManagerCommand
    {
        public abstract void Execute(CharactersManager instance);
    }
}
