using Minovo.Core.Systems.Gamemessenger;

namespace MinoVo.Gacha
{
    /// <summary>
    /// Carries a GachaCommand to the GachaManager.
    /// </summary>
    public class GachaMessage : IGameMessage
    {
        private readonly Commands.GachaCommand _command;

        public GachaMessage(Commands.GachaCommand command)
        {
            _command = command;
        }

        public void Apply(SOLVEDEX.GachaManager instance)
        {
            _command.Execute(instance);
        }

        public bool IsValid()
        {
            return _command != null;
        }
    }
}
