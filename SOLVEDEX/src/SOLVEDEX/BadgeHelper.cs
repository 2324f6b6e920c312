using PBConfig;
using UnityEngine;

namespace SOLVEDEX
{
    /// <summary>
    /// Places rank badges (Resources/RankBadge) in screens that build them at run time.
    /// </summary>
    public static class BadgeHelper
    {
        private const string BadgePrefabName = "RankBadge";

        private static RankBadgeController _badgePrefab;

        /// <summary>Loads the badge once the rank system is known (after login).</summary>
        public static void LoadBadges(RankSystemConfig rankSystem)
        {
            _badgePrefab = Resources.Load<RankBadgeController>(BadgePrefabName);
        }

        public static RankBadgeController InstantiateBadgeFor(int rank, Transform anchor)
        {
            var badge = Object.Instantiate(_badgePrefab, anchor, false);
            badge.RefreshForRank(rank);
            return badge;
        }
    }
}
