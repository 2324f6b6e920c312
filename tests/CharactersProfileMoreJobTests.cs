using System;
using System.IO;
using System.Text.RegularExpressions;
using SOLVEDEX;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static GameSession;

// Characters, specials for real money, the profile popup and settings, each driven by typed input from the main
// screen of a returning player, booted as the start does; the result is checked on the screen, in the player's
// state and at the server stand-in.
[Collection("UnityEngine stand-in")]
public class CharactersProfileMoreJobTests
{
    [Fact]
    public void AFreeCharacterLeadsToItsLockerOrToSocialAndNoCharacterCanBeRented()
    {
        FromMainScreen(run =>
        {
            OpenCharacters();
            Click("wolf", "Wolf family");
            Assert.False(InputDevice.Click("BtnActions/RentButton"));
            // The upgrade screen of a character not owned: its level and the buy button.
            Click("BtnSkills", "CharacterPodiumPanel");
            Assert.Contains("CharacterLevelImage\n      Badge <LevelIcon1>\n        LevelText \"1\"", ScreenDump.Render());
            Assert.Contains("ButtonNameText \"BUY\"", ScreenDump.Render());
            Click("BackButton", "CharacterSelectionScreen(Clone)");
            Click("matilda", "Invite friends to unlock");
            Click("BtnActions/GetButton", "SocialScreen(Clone)");
            Click("BackButton", "MainScreen(Clone)");
            OpenCharacters();
            Click("LegendaryGradePanel", "in the golden locker");
            Click("BtnActions/GetButton", "GachaScreen(Clone)");
            Assert.Contains("GoldLocker [button]\n      Selected", ScreenDump.Render());
            Assert.Contains("<jack_legendary>", ScreenDump.Render());
        });
    }

    [Fact]
    public void TheRetireBonusIsOnlyInfoUntilTheCharacterIsRetiredThenItCreditsTheMedals()
    {
        FromMainScreen(run =>
        {
            OpenManagement();
            Click("CompletionBonusButton", "Complete this character to earn a bonus.");
            Assert.Contains("Amount \"500\"", ScreenDump.Render());
            Assert.DoesNotContain("Collect", ScreenDump.Render());
            Click("Window/Exit", "CompletionBonusButton");
            Click("RetireBonusButton", "Max out this character's XP to earn a bonus.");
            Assert.DoesNotContain("Collect", ScreenDump.Render());
            Click("Window/Exit", "RetireBonusButton");
            Click("BackButton", "CharacterSelectionScreen(Clone)");
            Player().GetCharacterState("jack").Cxp = 500;
            long medals = Player().Wallet.GetAmount("bronze_medals");
            Click("BtnSkills", "RetireBonusButton");
            Click("RetireBonusButton", "Collect your retirement bonus!");
            Click("GenericPopup_SingleButton_P(Clone)", "BronzeMedalText \"5\"");
            Assert.Equal(medals + 5, Player().Wallet.GetAmount("bronze_medals"));
            Assert.True(App().CharactersManager.GetCharacter("jack").HasClaimedRetiredBonus);
            Assert.False(InputDevice.Click("RetireBonusButton"));
        });
    }

    [Fact]
    public void SkinsAreBoughtPreviewedAndSelectedInTheSkinsPopup()
    {
        FromMainScreen(run =>
        {
            long gems = Player().Wallet.GetAmount("premium"), coins = Player().Wallet.GetAmount("regular");
            OpenManagement();
            Click("ChangeSkinButton", "SkinName \"Knight\"");
            Click("BuyButton", "Skin purchased!");
            Assert.Equal(gems - 20, Player().Wallet.GetAmount("premium"));
            Assert.True(Player().IsSkinForFamilyOwned("jack", "jack_knight"));
            Assert.Equal("jack_knight", App().CharactersManager.GetCharacter("jack").OverridedSkin);
            Click("ShowSkinButton", "CurrentCharacter\n            jack_pirate(Clone)");
            Click("BuyButton", "CurrentCharacter\n            jack_pirate(Clone)");
            Assert.True(RunUntil(() => App().CharactersManager.GetCharacter("jack").OverridedSkin == "jack_pirate", 5));
            Assert.Equal(coins - 300, Player().Wallet.GetAmount("regular"));
            Click("OwnedButton", "CurrentCharacter\n            jack_knight(Clone)");
            Assert.Equal("jack_knight", App().CharactersManager.GetCharacter("jack").OverridedSkin);
        });
    }

    [Fact]
    public void MedalsSkillsBadgeAndAbilitiesTellAboutThemselves()
    {
        FromMainScreen(run =>
        {
            OpenManagement();
            Click("MedalsPanel(Clone)", "FloatingText_P(Clone) \"Skills\"");
            Click("RightPanel/Badge", "Message \"Upgrade your skills here!\"");
            Click("SpeechBubble(Clone)/Window", null);
            Assert.DoesNotContain("Upgrade your skills here!", ScreenDump.Render());
            Click("AbilitiesLayout/AbilityItemPanel(Clone)/InfoButton", "A shield that bounces.\\n\\nRequires level 3");
        });
    }

    [Fact]
    public void AnUnpaidSpecialsPurchaseCreditsNothingAndLeavesTheShopUsable()
    {
        FromMainScreen(run =>
        {
            long coins = Player().Wallet.GetAmount("regular"), tickets = Player().Wallet.GetAmount("bronze_tickets");
            int jetpacks = Player().InventoryItemCount("jetpack");
            Click("ShopButton", "ShopScreen(Clone)");
            Click("SpecialsTab", "BundleCell(Clone)");
            foreach (var cell in new[] { "BundleCell(Clone)/BuyButton", "TicketCell(Clone)/BuyButton", "BundleCell(Clone)/BuyButton" })
            {
                Click(cell, null);
                RunUntil(() => false, 0.3);
                Assert.DoesNotContain("ActivityDimmer", ScreenDump.Render());
            }
            Assert.Equal(coins, Player().Wallet.GetAmount("regular"));
            Assert.Equal(tickets, Player().Wallet.GetAmount("bronze_tickets"));
            Assert.Equal(jetpacks, Player().InventoryItemCount("jetpack"));
        });
    }

    [Fact]
    public void TheProfilePopupSavesTheNicknameAndACutAndCensoredQuoteToTheServer()
    {
        FromMainScreen(run =>
        {
            Click("ProfileButton", "MyProfileScreen(Clone)");
            Click("EditNameButton", "NicknameInput [input \"Guest");
            Assert.Contains("QuoteInput [input \"Let's go!\"]", ScreenDump.Render());
            Assert.True(InputDevice.Set("QuoteInput", "what a badword here, and then some more"));
            Assert.True(InputDevice.Set("NicknameInput", "Ann"));
            Click("ProfilePopupContent_P(Clone)/SaveButton", null);
            Assert.True(RunUntil(() => File.ReadAllText(Path.Combine(run.State, "users.json")).Contains("\"quote\": \"what a ******* here, and then \""), 10));
            Assert.Contains("\"fb_first_name\": \"Ann\"", File.ReadAllText(Path.Combine(run.State, "users.json")));
            // Once saved, the profile is not sent again until it changes.
            Assert.True(RunUntil(() => !App().AccountManager.JKOProfile.isDirty(), 10));
            Click("Window/Exit", null);
            Click("BackButton", "PlayerQuote \"what a ******* here, and then \"");
        });
    }

    [Fact]
    public void FrenchChosenInSettingsRestartsTheGameInFrench()
    {
        FromMainScreen(run =>
        {
            Click("SettingsButton", "LanguageText \"English\"");
            Click("LanguageButton", "Text \"French\"");
            Assert.True(InputDevice.Set("LanguageToggle(Clone)/Toggle", "true"));
            Click("Window/Back", "LoadingScreen(Clone)");
            Assert.Equal(SystemLanguage.French, UserSettings.Language);
            Assert.True(RunUntil(() => InputDevice.Click("FirstScreen/PlayButton"), 60), ScreenDump.Render());
            Assert.True(RunUntil(() => ScreenDump.Render().Contains("MainScreen(Clone)"), 30), ScreenDump.Render());
            CloseWelcome();
            Click("SettingsButton", "TitleText \"Paramètres\"");
            Assert.Contains("LanguageText \"French\"", ScreenDump.Render());
            Assert.Contains("ControlsDropdown [dropdown \"Classique (gauche)\"]", ScreenDump.Render());
        });
    }

    [Fact]
    public void SettingsOpenTheLinksAndReplayTheTutorial()
    {
        FromMainScreen(run =>
        {
            string logged = string.Empty, failed = string.Empty;
            Application.LogCallback log = (message, trace, type) =>
            {
                logged += message + "\n";
                if (type == LogType.Exception || message.Contains("does not exist")) failed += message + "\n";
            };
            Application.logMessageReceived += log;
            try
            {
                // replayed as Onion, the tutorial's bot is "mrt"
                OpenCharacters();
                Click("onion", "Onion");
                Click("GetButton", null);
                Click("GetButton", null);
                Click("BackButton", "MainScreen(Clone)");
                Click("SettingsButton", "LikeUsButton");
                Click("LikeUsButton", null);
                Click("MoreButton", null);
                Click("HelpButton", "SettingsPopupContent_P(Clone)");
                Assert.True(RunUntil(() => logged.Contains("Application.OpenURL: https://"), 2), logged);
                Click("Main/TutorialButton", "Play the tutorial again?");
                Click("Button2", null);
                Assert.DoesNotContain("Play the tutorial again?", ScreenDump.Render());
                Click("Main/TutorialButton", "Play the tutorial again?");
                Click("Button1", "TutorialStepNumberText \"Step 1/4\"");
                Assert.DoesNotContain("SettingsPopupContent_P(Clone)", ScreenDump.Render());
                RunUntil(() => false, 1);
                Assert.Equal(2, Regex.Matches(ScreenDump.Render(), @"PlayerCharacter\(Clone\)").Count);
                Assert.True(failed == string.Empty, failed);
            }
            finally
            {
                Application.logMessageReceived -= log;
            }
        });
    }

    private static void OpenCharacters()
    {
        Click("Btn_CharUpgrade", "CharacterSelectionScreen(Clone)");
    }

    private static void OpenManagement()
    {
        OpenCharacters();
        Click("BtnSkills", "CharacterManagementScreen(Clone)");
    }
}
