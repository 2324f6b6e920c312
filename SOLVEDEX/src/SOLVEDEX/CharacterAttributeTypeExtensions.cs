/*
 * Maps character attribute types to the timeline process that upgrades them, and builds a process
 * UID from that process type and a character UID. Only the speed, invulnerability time, cooldown
 * time and tier attributes have a process type.
 */
namespace SOLVEDEX
{
    /// <summary>
    /// キャラクタアトリビュートタイプのエクステンションクラス
    /// </summary>
    public static class CharacterAttributeTypeExtensions
    {
        /// <summary>
        /// 対応するタイムラインプロセスタイプを返します
        /// </summary>
        /// <param name="attributeType">The attribute type.</param>
        public static TimelineProcessType GetProcessType(this RPC.Character.CharacterAttributeType attributeType)
        {
            // Any attribute not listed, including values added to the enum later, maps to None.
            switch (attributeType)
            {
                case RPC.Character.CharacterAttributeType.CharacterAttributeSpeed:
                    return TimelineProcessType.SpeedUpgrade;
                case RPC.Character.CharacterAttributeType.CharacterAttributeInvulnerabilityTime:
                    return TimelineProcessType.InvulnerabilityUpgrade;
                case RPC.Character.CharacterAttributeType.CharacterAttributeCooldownTime:
                    return TimelineProcessType.CooldownUpgrade;
                case RPC.Character.CharacterAttributeType.CharacterAttributeTier:
                    return TimelineProcessType.TierUpgrade;
                default:
                    return TimelineProcessType.None;
            }
        }

        /// <summary>
        /// プロセスUIDを返します
        /// </summary>
        /// <returns>The process UID.</returns>
        public static string GetProcessUid(
            this RPC.Character.CharacterAttributeType attributeType,
            string characterUid)
        {
            // Enum to string gives the member name, so SpeedUpgrade with character "abc" gives
            // "SpeedUpgrade abc". Unmapped attributes all give "None abc", so they share one UID
            // per character.
            return attributeType.GetProcessType() + " " + characterUid;
        }
    }
}
