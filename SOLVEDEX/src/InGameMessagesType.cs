/// <summary>
/// Kind of an in-game message (InGameMessageConfig.Type).
/// </summary>
public enum InGameMessagesType
{
    Text,
    Image,
    Prefab
}
