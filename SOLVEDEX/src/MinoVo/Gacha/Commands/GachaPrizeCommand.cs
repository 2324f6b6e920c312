namespace MinoVo.Gacha.Commands
{
    /// <summary>
    /// A change applied to the GachaPrizeManager through a GachaPrizeMessage.
    /// </summary>
    public abstract class GachaPrizeCommand
    {
        public abstract void Execute(GachaPrizeManager instance);
    }
}
