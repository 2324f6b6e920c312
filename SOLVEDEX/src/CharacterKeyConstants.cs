/// <summary>
/// Holds the default character uid and tier as shared static values.
/// </summary>
public class CharacterKeyConstants
{
    public static readonly string DefaultCharacterUid = "jack";
    public static readonly string DefaultCharacterTier = "Tier_1";
}
