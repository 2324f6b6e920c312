namespace SOLVEDEX
{
    /// <summary>
    /// Animations a UI character image can play; each name is the Spine animation's name
    /// (CharacterImage.SetAnimation plays it by ToString()).
    /// </summary>
    public enum CharacterAnimation
    {
        Idle,
        Victory,
        Lose
    }
}
