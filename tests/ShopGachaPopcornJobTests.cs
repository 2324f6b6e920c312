using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using GameServerStandIn;
using SOLVEDEX;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static GameSession;

// Jobs E (shop), F (gacha) and G (popcorn), each driven by typed input from the main screen of a returning
// player, booted as the start does; the result is checked on the screen and in the player's state.
[Collection("UnityEngine stand-in")]
public class ShopGachaPopcornJobTests
{
    [Fact]
    public void BuyingAPowerUpStackSpendsCoinsAndAddsTheStack()
    {
        FromMainScreen(() =>
        {
            long coins = Player().Wallet.GetAmount("regular");
            Click("ShopButton", "ShopScreen(Clone)");
            Click("PowerupsTab", "Jetpack");
            Click("jetpack(Clone)", "Purchased!");
            Assert.Equal(coins - 120, Player().Wallet.GetAmount("regular"));
            Assert.Equal(3, Player().InventoryItemCount("jetpack"));
        }, () => Assert.Equal(3, Player().InventoryItemCount("jetpack")));
    }

    [Fact]
    public void TooDearAThemeOpensTheStoreWhoseUnpaidPurchaseCreditsNothing()
    {
        FromMainScreen(() =>
        {
            long coins = Player().Wallet.GetAmount("regular");
            Click("ShopButton", "ShopScreen(Clone)");
            Click("ThemesTab", "UNLOCK ALL");
            Click("ThemeCell(Clone)/BtnBuy", "NOT ENOUGH MONEY!");
            Click("Slot0/IAPCell_RegularCurrency(Clone)/BuyButton", null);
            RunUntil(() => !ScreenDump.Render().Contains("ActivityDimmer"), 5);
            Assert.Contains("IAPPopup(Clone)", ScreenDump.Render());
            Assert.Equal(coins, Player().Wallet.GetAmount("regular"));
            Assert.Equal(0, Player().Wallet.GetAmountBought("regular"));
        });
    }

    [Fact]
    public void GachaGivesAFreeRollOnItsTimerThenRollsForCoins()
    {
        FromMainScreen(() =>
        {
            long earned = Player().Wallet.GetAmountEarned("regular");
            Click("GachaButton", "GachaScreen(Clone)");
            Assert.Contains("PriceText \"FREE\"", ScreenDump.Render());
            Click("RollButton", "YOU WON");
            Assert.True(Player().Wallet.GetAmountEarned("regular") > earned);
            Assert.Equal(0, Player().Gacha.FreeRollsEarned);
            Assert.True(App().GachaManager.bronzeRollTimeLeft > 0);
            Assert.Equal(0, Player().Wallet.GetAmountSpent("regular"));
            Assert.Contains("PriceText \"100\"", ScreenDump.Render());
            Click("RollButton", "YOU WON");
            Assert.Equal(100, Player().Wallet.GetAmountSpent("regular"));
        });
    }

    [Fact]
    public void BreakTimeShowsTheStartedEventsRewardsAndAsksBeforeLeavingIt()
    {
        FromMainScreen(() =>
        {
            Assert.Equal(5, Player().Popcorn.StepsReward.Count);
            Assert.True(App().PopcornManager.isAvailable);
            Click("BreakButton", "PopcornScreen(Clone)");
            Assert.Contains("WATCH VIDEO", ScreenDump.Render());
            Click("PopcornScreen(Clone)/BackButton", "Button1");
            Click("Button1", "MainScreen(Clone)");
        });
    }

    private static AppController App() { return GameObject.Find("AppController").GetComponent<AppController>(); }

    private static IPlayerGame Player() { return App().PlayerGameManager.GetPlayerGame(); }

    // Clicks the named object and runs frames until the screen shows the text.
    private static void Click(string name, string shows)
    {
        Assert.True(InputDevice.Click(name), name + " not clickable:\n" + ScreenDump.Render());
        Assert.True(RunUntil(() => shows == null || ScreenDump.Render().Contains(shows), 10), ScreenDump.Render());
    }

    // A new player plays the tutorial run; the next run reaches the main screen, where the job runs; a third run
    // checks what the saved game kept.
    private static void FromMainScreen(Action job, Action afterRestart = null)
    {
        string root = SourceRoot();
        string temp = Path.Combine(Path.GetTempPath(), "economy-test-" + Guid.NewGuid().ToString("N"));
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
                if (afterRestart != null)
                {
                    PlayFrom(root, data, server.Url, "MainScreen(Clone)");
                    afterRestart();
                    Quit();
                }
            }
        }
        finally
        {
            Engine.ConsoleLog = true;
            Directory.Delete(temp, true);
        }
    }
}
