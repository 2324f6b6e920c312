namespace SOLVEDEX
{
    /// <summary>
    /// Grade of a character, parsed (ignoring case) from CharacterConfig.Grade.
    /// </summary>
    public enum CharacterGrade
    {
        Common,
        Rare,
        Legendary
    }
}
