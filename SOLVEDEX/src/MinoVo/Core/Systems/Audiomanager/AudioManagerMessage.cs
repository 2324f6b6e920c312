/*
 * Carries one command through the game messenger. AudioManager.OnMessage calls Apply, which runs
 * the command against that manager, and IsValid reports whether a command was given.
 */
using Minovo.Core.Systems.Gamemessenger;
using Minovo.Core.Systems.Audiomanager.Commands;


namespace Minovo.Core.Systems.Audiomanager
{
    public class AudioManagerMessage : IGameMessage
    {
        private readonly AudioManagerCommand _command;


        public AudioManagerMessage(AudioManagerCommand command)
        {
            _command = command;
        }


        public void Apply(AudioManager instance)
        {
            _command.Execute(instance);
        }


        public bool IsValid()
        {
            return _command != null;
        }
    }
}
