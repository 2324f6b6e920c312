namespace SOLVEDEX
{
    /// <summary>
    /// Which of a character's UI prefabs to load (Character.GetPrefabName).
    /// </summary>
    public enum CharacterPrefabType
    {
        UISkin,
        UIIcon,
        UICards
    }
}
