using System;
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
        FromMainScreen(_ =>
        {
            long coins = Player().Wallet.GetAmount("regular");
            Click("ShopButton", "ShopScreen(Clone)");
            Click("PowerupsTab", "Jetpack");
            Click("jetpack(Clone)", "Purchased!");
            Assert.Equal(coins - 120, Player().Wallet.GetAmount("regular"));
            Assert.Equal(3, Player().InventoryItemCount("jetpack"));
        }, afterRestart: () => Assert.Equal(3, Player().InventoryItemCount("jetpack")));
    }

    [Fact]
    public void TooDearAThemeOpensTheStoreWhoseUnpaidPurchaseCreditsNothing()
    {
        FromMainScreen(_ =>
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
        FromMainScreen(_ =>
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
        FromMainScreen(_ =>
        {
            Assert.Equal(5, Player().Popcorn.StepsReward.Count);
            Assert.True(App().PopcornManager.isAvailable);
            Click("BreakButton", "PopcornScreen(Clone)");
            Assert.Contains("WATCH VIDEO", ScreenDump.Render());
            Click("PopcornScreen(Clone)/BackButton", "Button1");
            Click("Button1", "MainScreen(Clone)");
        });
    }
}
