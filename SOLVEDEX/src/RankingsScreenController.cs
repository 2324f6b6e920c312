/*
 * Fills the rankings screen and checks whether the player's rank has changed. It first sets the
 * localized description. It then walks every rank and rank title in config order, filling the
 * badge and trophy-count slots for each title whose rank value is nonzero. Next it shows the
 * player's rank name, trophy total and badge. It ends by handing the rank to CheckRankChange,
 * which may show a popup or a floating message.
 */
using SOLVEDEX;
using PBConfig;
using TMPro;
using UnityEngine;

public class RankingsScreenController : ScreenControllerBase<RankingsScreenParams>
{
    [SerializeField] private TextMeshProUGUI descriptionText;
    [SerializeField] private RankBadgeController[] rankBadges;
    [SerializeField] private TextMeshProUGUI[] rankTrophiesCounts;
    [SerializeField] private GameObject trophiesIcon;

    [SerializeField] private TextMeshProUGUI playerTrophies;
    [SerializeField] private RankBadgeController playerRankBadge;
    [SerializeField] private TextMeshProUGUI playerRankName;

    protected override void Init()
    {
        ILocalizationManager localizationManager = AppController.LocalizationManager;
        descriptionText.text = localizationManager.getLocalizedText("RANKINGS_DESCRIPTION");

        RankManager rankManager = AppController.RankManager;
        RankSystemConfig rankConfig = rankManager.Config;
        // Counts filled slots and advances only for titles that are shown, so skipped titles leave
        // no gaps. It indexes both rankBadges and rankTrophiesCounts, so rankTrophiesCounts needs
        // at least as many entries as rankBadges.
        int rankBadgeIndex = 0;
        foreach (string rankId in rankConfig.RankIds)
        {
            foreach (RankTitle title in rankConfig.Ranks[rankId].RankTitles)
            {
                if (rankBadgeIndex >= rankBadges.Length)
                {
                    Debug.LogError("Too many rank titles in rank config for rank modal initialization");
                    // The break leaves only the inner title loop. Each later rank re-enters the
                    // loop, fails this check on its first title, and logs again.
                    break;
                }

                int rankValue = title.RankValue;
                // If no rank value, then we not ready to show for this user!
                if (rankValue == 0)
                    continue;

                rankBadges[rankBadgeIndex].RefreshForRank(rankValue);
                // The thirteenth filled slot (index 12) gets a "++" suffix, so a TrophyCount of
                // 5000 there reads "5000++". Every other slot shows the bare count.
                rankTrophiesCounts[rankBadgeIndex].text = title.TrophyCount + (rankBadgeIndex == 12 ? "++" : string.Empty);

                // Next iteration
                rankBadgeIndex++;
            }
        }

        JKOProfile profile = AppController.AccountManager.JKOProfile;
        int rank = profile.rank;
        string localizedRank = AppController.RankManager.GetLocalizedRankText(rank);
        playerRankName.text = localizedRank;
        playerTrophies.text = profile.trophies.ToString();
        playerRankBadge.RefreshForRank(rank);

        // If Rank Changed, notify player!
        CheckRankChange(rank, localizedRank);
    }

    /// <summary>
    /// Acts only when GetRankUpdates returns true. It compares the stored last rank with the
    /// current one, shows a popup for a rise or a floating message otherwise, and then stores the
    /// current rank.
    /// </summary>
    private void CheckRankChange(int currentRank, string localizedRank)
    {
        if (AppController.RankManager.GetRankUpdates())
        {
            int lastRank = AppController.RankManager.GetLastUserRank();
            // A larger number counts as a rise: lastRank 3 and currentRank 5 give the increase
            // popup. Equal ranks take the decrease branch.
            bool rankIncrease = lastRank < currentRank;

            string title = rankIncrease ? "RANK_INCREASED_POPUP_TITLE" : "RANK_DECREASED_POPUP_TITLE";
            string text = rankIncrease ? "RANK_INCREASED_POPUP_DESC" : "RANK_DECREASED_POPUP_DESC";

            if (rankIncrease)
            {
                var reward = AppController.PopupManager.ShowSingleButtonPopup(title, text);
                // The popup text is set again using the description key plus the localized rank
                // name as its argument.
                reward.content.setContentText(text, localizedRank);
            }
            else
            {
                var localizedText = AppController.LocalizationManager.getLocalizedTextWithArgs(text, localizedRank);
                SpawnMessage(localizedText);
            }

            // Runs after either branch, so the next comparison starts from the rank shown now.
            AppController.RankManager.SetNewUserRank(currentRank);
        }
    }
    private void SpawnMessage(string message)
    {
        Assets.GameAssets.Scripts.Context.Audio.Generic.GenericContext.SendPlayMessage(Assets.GameAssets.Scripts.Context.Audio.Generic.GenericContext.SoundType.LockedContentTap);
        // Plays the locked-content tap sound, then queues a FloatingText popup command with 4f as
        // its second argument.
        AppController.QueueMessage(new SOLVEDEX.Popup.PopupMessage(new SOLVEDEX.Popup.Commands.FloatingText(message, 4f)));

    }
}
