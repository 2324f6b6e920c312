namespace MinoVo.Gacha.Commands
{
    /// <summary>
    /// A change of the gacha timers or seed, applied through a GachaMessage.
    /// </summary>
    public abstract class GachaCommand
    {
        public abstract void Execute(SOLVEDEX.GachaManager instance);
    }
}
