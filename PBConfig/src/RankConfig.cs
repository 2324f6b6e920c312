/*
 * Protobuf-net contracts for ranks. RankConfig lists RankTitles with base counts for wins, losses
 * and contribution. StreakBonus pairs a win-count threshold with a bonus and looks one up from a
 * list. RankGameModeMultiplier holds trophy and XP factors.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace PBConfig
{
    [ProtoContract]
    public class RankTitle
    {
        [ProtoMember(1)]
        public string RankId { get; set; }

        [ProtoMember(2)]
        public int RankValue { get; set; }

        [ProtoMember(3)]
        public int TrophyCount { get; set; }

        [ProtoMember(4)]
        public string Loc { get; set; }
    }

    [ProtoContract]
    public class RankConfig
    {
        [ProtoMember(1)]
        public List<RankTitle> RankTitles { get; set; }
        [ProtoMember(2)]
        public int BaseCountWinning { get; set; }
        [ProtoMember(3)]
        public int BaseCountLosing { get; set; }
        [ProtoMember(4)]
        public int ContributionMultiplier { get; set; }
    }

    [ProtoContract]
    public class StreakBonus
    {
        /// <summary>
        /// Walks the list in order and keeps the Bonus of the last entry whose threshold the win
        /// count reaches. It stops at the first entry above the count, so the list must be sorted
        /// by ascending NumberOfConsecutiveWins. Example: thresholds 2, 5, 10 with bonuses 0.1,
        /// 0.25, 0.5 and 6 wins return 0.25. One win, or an empty list, returns 0. A null list
        /// throws.
        /// </summary>
        public static float GetBonusForConsecutiveWins(int consecutiveWins, List<StreakBonus> streakBonusConfigs)
        {
            float bonus = 0f;
            foreach (StreakBonus streakBonus in streakBonusConfigs)
            {
                if (consecutiveWins >= streakBonus.NumberOfConsecutiveWins)
                {
                    bonus = streakBonus.Bonus;
                }
                else
                {
                    break;
                }
            }

            return bonus;
        }


        [ProtoMember(1)]
        public int NumberOfConsecutiveWins { get; set; }

        [ProtoMember(2)]
        public float Bonus { get; set; }
    }

    [ProtoContract]
    public class RankGameModeMultiplier
    {
        [ProtoMember(1)]
        public float Trophies { get; set; }

        [ProtoMember(2)]
        public float Xp { get; set; }
    }
}
