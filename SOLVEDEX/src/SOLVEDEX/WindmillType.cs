namespace SOLVEDEX
{
    public enum WindmillType : byte
    {
        Lightning,
        Rosevine
    }
}
