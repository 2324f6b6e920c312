using System;
using System.IO;
using System.Linq;
using GameServerStandIn;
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
        FromMainScreen(() =>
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
        });
    }

    [Fact]
    public void WatchingTheThreeVideosOfAnAdsCharacterUnlocksAndSelectsIt()
    {
        FromMainScreen(() =>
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
        FromMainScreen(() =>
        {
            Assert.True(Badge("PopCornBadge").IsName("New"));
            popcornEndsLaterThanSixHours = App().PopcornManager.GetTimeLeft() > 6 * 3600;
            Click("GachaButton", "PriceText \"FREE\"");
            Click("RollButton", "PriceText \"100\"");
            Click("GachaScreen(Clone)/BackButton", "MainScreen(Clone)");
            Assert.True(Badge("PopCornBadge").IsName("Active"));

            App()._notificationManager.RemoveAllPendingNotifications();
            Assert.Empty(DeviceNotifications.Pending);
        }, () =>
        {
            var pending = DeviceNotifications.Pending;
            Assert.Equal("Your first day!", pending["DAILY_D1"].Title);
            Assert.Equal(10, pending.Keys.Count(k => k.StartsWith("DAILY_D")));
            Assert.True(pending.ContainsKey("WEEKLY_SATURDAY"));
            Assert.Equal("Your free locker roll is ready.", pending["GACHA_FREE_ROLL"].Message);
            Assert.Equal(popcornEndsLaterThanSixHours, pending.ContainsKey("POPCORN_REMAINDER"));
            if (popcornEndsLaterThanSixHours) Assert.Equal("Break time!", pending["POPCORN_REMAINDER"].Title);
        });
    }

    private static AnimatorStateInfo Badge(string name)
    {
        return GameObject.Find(name).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
    }

    private static AppController App() { return GameObject.Find("AppController").GetComponent<AppController>(); }

    private static IPlayerGame Player() { return App().PlayerGameManager.GetPlayerGame(); }

    // Clicks the named object and runs frames until the screen shows the text.
    private static void Click(string name, string shows)
    {
        Assert.True(InputDevice.Click(name), name + " not clickable:\n" + ScreenDump.Render());
        Assert.True(RunUntil(() => shows == null || ScreenDump.Render().Contains(shows), 10), ScreenDump.Render());
    }

    // A new player plays the tutorial run; the next run reaches the main screen, where the job runs, then quits
    // (the app goes to the background first); afterQuit checks what that left.
    private static void FromMainScreen(Action job, Action afterQuit = null)
    {
        string root = SourceRoot();
        string temp = Path.Combine(Path.GetTempPath(), "ads-test-" + Guid.NewGuid().ToString("N"));
        string data = Path.Combine(temp, "data"), state = Path.Combine(temp, "state");
        Engine.ConsoleLog = false;
        try
        {
            using (var server = (ServerHandle)ServerProgram.Start(0, 0, Path.Combine(root, "006_SOLVEDEX", "Data"), state))
            {
                PlayFrom(root, data, server.Url, "TutorialGameScreen(Clone)");
                CloseWelcome();
                Quit();
                PlayFrom(root, data, server.Url, "MainScreen(Clone)");
                CloseWelcome();
                job();
                Quit();
                afterQuit?.Invoke();
            }
        }
        finally
        {
            Engine.ConsoleLog = true;
            Directory.Delete(temp, true);
        }
    }
}
