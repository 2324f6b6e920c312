using System;
using SOLVEDEX;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static GameSession;

// Jobs C (characters) and D (power-ups), each driven by typed input from the main screen of a returning
// player, booted as the start does; the result is checked on the screen and in the player's state.
[Collection("UnityEngine stand-in")]
public class CharactersPowerUpsJobTests
{
    [Fact]
    public void BuyingACharacterSpendsCoinsOwnsAndSelectsItThenSelectingAnotherMakesThatActive()
    {
        FromMainScreen(_ =>
        {
            long coins = Player().Wallet.GetAmount("regular");
            OpenCharacters();
            Click("wolf", "Wolf family");
            Click("BtnActions/GetButton", "SELECTED");
            Assert.Equal(coins - 500, Player().Wallet.GetAmount("regular"));
            Assert.True(App().CharactersManager.GetCharacter("wolf").IsOwned);
            Assert.Equal("wolf", App().PlayerGameManager.ActiveCharacter);
            Click("jack", "Jack family");
            Click("BtnActions/GetButton", "SELECTED");
            Assert.Equal("jack", App().PlayerGameManager.ActiveCharacter);
        });
    }

    [Fact]
    public void BuyingACharacterWithoutTheCoinsOpensTheNotEnoughMoneyStore()
    {
        FromMainScreen(_ =>
        {
            OpenCharacters();
            Player().Wallet.IncSpentAmount("regular", Player().Wallet.GetAmount("regular") - 100);
            Click("wolf", "Wolf family");
            Click("BtnActions/GetButton", "NOT ENOUGH MONEY!");
            Assert.Equal(100, Player().Wallet.GetAmount("regular"));
            Assert.False(App().CharactersManager.GetCharacter("wolf").IsOwned);
        });
    }

    [Fact]
    public void AnAttributeUpgradeRunsOnATimerThatHurryUpFinishes()
    {
        FromMainScreen(_ =>
        {
            long coins = Player().Wallet.GetAmount("regular"), gems = Player().Wallet.GetAmount("premium");
            OpenManagement();
            Click("SpeedAttributeUpgradePanel/UpgradeButton", "UpgradeCharAttrContent_P(Clone)");
            Click("UpgrBtn", "Hurry up");
            Assert.Equal(coins - 100, Player().Wallet.GetAmount("regular"));
            Assert.NotNull(App().TimelineProcessManager.GetProcess("SpeedUpgrade jack"));
            Click("SpeedAttributeUpgradePanel/InstantFinishButton", "Upgraded!");
            Assert.Null(App().TimelineProcessManager.GetProcess("SpeedUpgrade jack"));
            Assert.Equal(gems - 5, Player().Wallet.GetAmount("premium"));
            Assert.Equal(1, Level(RPC.Character.CharacterAttributeType.CharacterAttributeSpeed));
        });
    }

    [Fact]
    public void AnInstantUpgradePaysGemsAndRaisesTheAttributeAtOnce()
    {
        FromMainScreen(_ =>
        {
            long gems = Player().Wallet.GetAmount("premium");
            OpenManagement();
            Click("CooldownAttributeUpgradePanel/UpgradeButton", "UpgradeCharAttrContent_P(Clone)");
            Click("UpgrBtnInstant", "Upgraded!");
            Assert.Equal(gems - 5, Player().Wallet.GetAmount("premium"));
            Assert.Equal(1, Level(RPC.Character.CharacterAttributeType.CharacterAttributeCooldownTime));
        });
    }

    [Fact]
    public void EquippingAnUnownedPowerUpBuysItIntoTheLoadout()
    {
        FromMainScreen(_ =>
        {
            long coins = Player().Wallet.GetAmount("regular");
            Click("PlayButton", "ArenaSelectionScreen(Clone)");
            Click("PowerupsSidebar(Clone)", "<jetpack>");
            Click("jetpack(Clone)", "EquippedMarkGo");
            Assert.Equal(coins - 40, Player().Wallet.GetAmount("regular"));
            Assert.Equal("jetpack", Player().GetEquipped(0));
            Click("BackButton", "ArenaSelectionScreen(Clone)");
            Assert.Contains("<jetpack>", ScreenDump.Render());
            // Short of coins for another item of the slot: the store opens and the slot keeps its item.
            Click("PowerupsSidebar(Clone)", "<parachute>");
            Player().Wallet.IncSpentAmount("regular", Player().Wallet.GetAmount("regular") - 10);
            Click("parachute(Clone)", "NOT ENOUGH MONEY!");
            Assert.Equal("jetpack", Player().GetEquipped(0));
        });
    }

    private static void OpenCharacters()
    {
        Assert.True(InputDevice.Click("Btn_CharSelect") || InputDevice.Click("Btn_CharUpgrade"), ScreenDump.Render());
        Assert.True(RunUntil(() => ScreenDump.Render().Contains("CharacterSelectionScreen(Clone)"), 10), ScreenDump.Render());
    }

    private static void OpenManagement()
    {
        OpenCharacters();
        Click("BtnSkills", "SpeedAttributeUpgradePanel");
    }

    private static int Level(RPC.Character.CharacterAttributeType type)
    {
        return App().CharactersManager.GetCharacter("jack").GetAttributeInfo(type).CurrentAttributeLevel;
    }
}
