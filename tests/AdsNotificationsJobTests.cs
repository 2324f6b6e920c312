using System;
using System.Linq;
using SOLVEDEX;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static GameSession;

// Jobs S (rewarded videos, through the vendor ads SDK stand-in as on the device build) and T (notifications),
// each driven by typed input from the main screen of a returning player, booted as the start does; the result is
// checked on the screen, in the player's state and in the device's pending notifications.
[Collection("UnityEngine stand-in")]
public class AdsNotificationsJobTests
{
    [Fact]
    public void VideosEarnAGachaRollAndPopcornStepsAlsoFromTheStoresFreeMenu()
    {
        FromMainScreen(_ =>
        {
            Click("GachaButton", "WATCH VIDEO FOR A FREE ROLL");
            Click("RollButton", "PriceText \"100\"");
            Click("VideoButton", "PriceText \"FREE\"");
            Assert.Equal(1, Player().Gacha.FreeRollsEarned);
            Assert.IsType<MinoVo.Ads.NorronorAdsPlacementWrapper>(App().AdsManager.CreatePlacement("gacha", string.Empty));
            Click("GachaScreen(Clone)/BackButton", "MainScreen(Clone)");

            Click("BreakButton", "WATCH VIDEO");
            Click("PopcornScreen(Clone)/PlayButton", null);
            Assert.True(RunUntil(() => Player().Popcorn.NumStepsCompleted == 1, 5));
            Click("PopcornScreen(Clone)/BackButton", "Button1");
            Click("Button1", "MainScreen(Clone)");

            Click("ShopButton", "ShopScreen(Clone)");
            Click("ThemesTab", "UNLOCK ALL");
            Click("ThemeCell(Clone)/BtnBuy", "NOT ENOUGH MONEY!");
            Click("FreeTab", "WATCH A VIDEO");
            Click("TapJoyOfferGemsWallButton", "Coming soon");
            Click("WatchAnAdButton", "PopcornScreen(Clone)");
            Click("PopcornScreen(Clone)/PlayButton", null);
            Assert.True(RunUntil(() => Player().Popcorn.NumStepsCompleted == 2, 5));
            // Back, then "No": the screen stays, and its next video still counts.
            Click("PopcornScreen(Clone)/BackButton", "Button2");
            Click("Button2", "PopcornScreen(Clone)");
            Click("PopcornScreen(Clone)/PlayButton", null);
            Assert.True(RunUntil(() => Player().Popcorn.NumStepsCompleted == 3, 5));
        });
    }

    [Fact]
    public void WatchingTheThreeVideosOfAnAdsCharacterUnlocksAndSelectsIt()
    {
        FromMainScreen(_ =>
        {
            Click("Btn_CharUpgrade", "CharacterSelectionScreen(Clone)");
            Click("wolf", "Wolf family");
            Click("RareGradePanel", "0/3");
            Click("BtnActions/GetButton", "1/3");
            Click("BtnActions/GetButton", "2/3");
            Click("BtnActions/GetButton", "SELECTED");
            Assert.Equal(3, Player().GetCharacterState("wolf_rare").AdsWatched);
            Assert.Equal("wolf_rare", App().PlayerGameManager.ActiveCharacter);
            Assert.Contains("wolf_rare", Player().GetOwnedCharacters());
        });
    }

    [Fact]
    public void GoingToTheBackgroundSchedulesTheRemindersAndTheMenuBadgesShowNews()
    {
        bool popcornEndsLaterThanSixHours = false;
        FromMainScreen(_ =>
        {
            Assert.True(Badge("PopCornBadge").IsName("New"));
            Assert.True(Badge("GachaBadge").IsName("New"));
            popcornEndsLaterThanSixHours = App().PopcornManager.GetTimeLeft() > 6 * 3600;
            Click("GachaButton", "PriceText \"FREE\"");
            Click("RollButton", "PriceText \"100\"");
            Click("GachaScreen(Clone)/BackButton", "MainScreen(Clone)");
            Assert.True(Badge("PopCornBadge").IsName("Active"));
            Assert.True(Badge("GachaBadge").IsName("Idle"));
            // The free-roll timer runs out while the main screen is open: the badge lights again.
            double nextFreeRoll = Player().Gacha.NextFreeRollTime;
            Player().Gacha.NextFreeRollTime = App().TimeManager.CurrentTimeStamp() + 1;
            Assert.True(RunUntil(() => Badge("GachaBadge").IsName("New"), 10));
            Player().Gacha.NextFreeRollTime = nextFreeRoll;

            App()._notificationManager.RemoveAllPendingNotifications();
            Assert.Empty(DeviceNotifications.Pending);
        }, afterQuit: () =>
        {
            var pending = DeviceNotifications.Pending;
            Assert.Equal("Your first day!", pending["DAILY_D1"].Title);
            Assert.Equal(10, pending.Keys.Count(k => k.StartsWith("DAILY_D")));
            var weekly = DateTime.Now.AddSeconds(pending["WEEKLY_SATURDAY"].Seconds);
            Assert.Equal(DayOfWeek.Saturday, weekly.DayOfWeek);
            Assert.InRange((weekly - weekly.Date.AddHours(10)).TotalMinutes, -2, 2);
            Assert.Equal("Your free locker roll is ready.", pending["GACHA_FREE_ROLL"].Message);
            Assert.Equal(popcornEndsLaterThanSixHours, pending.ContainsKey("POPCORN_REMAINDER"));
            if (popcornEndsLaterThanSixHours) Assert.Equal("Break time!", pending["POPCORN_REMAINDER"].Title);
        });
    }

    private static AnimatorStateInfo Badge(string name)
    {
        return GameObject.Find(name).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
    }
}
