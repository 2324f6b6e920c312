using System;
using System.Linq;
using SOLVEDEX;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static GameSession;

// Achievements, promotions gated by Lua conditions, and the main screen's rank bar, leaderboard refresh and
// ticker, driven by typed input from a returning player's main screen, booted as the start does; checked on the
// screen and in the player's state.
[Collection("UnityEngine stand-in")]
public class AchievementsPromotionsJobTests
{
    [Fact]
    public void AchievementsListsTheCategoryAndClaimingAnAchievedOnePaysItsReward()
    {
        FromMainScreen(_ =>
        {
            Click("AchievementsButton", "AchievementsScreen(Clone)");
            Assert.Contains("TitleText \"Welcome back\"", ScreenDump.Render());
            Click("LifetimeTab", "TitleText \"First match\"");
            Assert.Contains("AchievementState \"Collect your reward\"", ScreenDump.Render());
            long coins = Player().Wallet.GetAmount("regular");
            Click("Slot0/Button", "AchievementState \"Completed\"");
            Assert.Contains("RewardCounterText \"+200\"", ScreenDump.Render());
            Assert.Equal(coins + 200, Player().Wallet.GetAmount("regular"));
            Assert.Equal((int)AchievementsManager.State.Rewarded,
                Player().Achievements.Single(a => a.AchievementUid == "ach_welcome_back").StateCode);
            // Another tab reuses the list's rows: each keeps its height.
            Click("SocialTab", "TitleText \"Company\"");
            var list = GameObject.Find("SpecialList/List").transform;
            var rows = UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.LayoutElement>().Where(e => e.gameObject.activeInHierarchy && e.transform.parent == list).ToList();
            Assert.NotEmpty(rows);
            Assert.All(rows, r => Assert.True(r.preferredHeight > 0));
            Click("AchievementsScreen(Clone)/BackButton", "MainScreen(Clone)");
        });
    }

    [Fact]
    public void MainMenuPromotionRewardsOnAcceptOnceAndThePromotionButtonRunsItsAction()
    {
        FromMainScreen(_ =>
        {
            Assert.Contains("TitleText \"Welcome!\"", ScreenDump.Render());
            long coins = Player().Wallet.GetAmount("regular");
            Click("AcceptButton", null);
            Assert.True(RunUntil(() => !ScreenDump.Render().Contains("Welcome!"), 5), ScreenDump.Render());
            Assert.Equal(coins + 100, Player().Wallet.GetAmount("regular"));
            Assert.Equal(1, Player().Promotions["promo_welcome"].ActionCounter);
            // Its Lua show condition now keeps it back; the end screen's tags have their own promotion.
            Assert.Null(App().PromotionManager.GetPromoModalConfigByTag("MainMenu"));
            Assert.Equal("promo_gems", App().PromotionManager.GetPromoModalConfigByTag("PlayAgain").Uid);
            Click("PromotionButton", "PopcornScreen(Clone)");
        }, keepWelcome: true);
    }

    [Fact]
    public void MainScreenShowsRankBarTickerAndLoadsTheLeaderboards()
    {
        FromMainScreen(_ =>
        {
            string screen = ScreenDump.Render();
            Assert.Contains("rankText \"Unranked\"", screen);
            Assert.Contains("trophiesText \"0\"", screen);
            Assert.Contains("\"Wins: 0  Losses: 0  Rank: Unranked  Next rank: Bronze I  \"", screen);
            Assert.True(RunUntil(() => App().LeaderboardsManager.GetData(LeaderboardsManager.Filter.General).scores.Count > 0, 10));
            Assert.NotEqual(-1, App().LeaderboardsManager.GetLastUserCategoryPosition(LeaderboardsManager.Filter.General));
        });
    }
}
