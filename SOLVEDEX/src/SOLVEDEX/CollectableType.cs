namespace SOLVEDEX
{
    public enum CollectableType : byte
    {
        Coin
    }
}
