namespace SOLVEDEX
{
    /// <summary>
    /// What a Character needs from the characters manager (implemented by CharactersManager).
    /// </summary>
    public interface ICharacterManager
    {
        CharacterFamily GetCharacterFamily(string uid);
    }
}
