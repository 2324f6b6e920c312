using System;
using System.IO;
using System.Linq;
using Facebook.Unity;
using GameServerStandIn;
using MinoVo;
using SOLVEDEX;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static GameSession;

// Social and account jobs: Facebook sign-in (the plain stand-in's local test identity),
// invites by message with deep links, links that open the app (the start's --link), player-to-player events.
[Collection("UnityEngine stand-in")]
public class SocialAccountJobTests
{
    // The loading screen's Facebook button links the account and plays; the next start plays by
    // itself; settings log out and restart to the loading screen.
    [Fact]
    public void FacebookLoginFromTheLoadingScreenAndLogoutFromSettings()
    {
        WithServer((url, users) =>
        {
            string data = NewDevice();
            Start.Boot(SourceRoot(), OnDevice(data), url);
            SignedOutOfGoogle();
            Assert.True(RunUntil(() => InputDevice.Click("FirstScreen/FacebookButton"), 60), ScreenDump.Render());
            Assert.True(RunUntil(() => ScreenDump.Render().Contains("TutorialGameScreen(Clone)"), 30), ScreenDump.Render());
            Assert.Equal(AccessToken.CurrentAccessToken.UserId, users()[MultiDevice.GetUserId()].Accounts["fb"]);
            Quit();

            var app = Start.Boot(SourceRoot(), OnDevice(data), url).GetComponent<AppController>();
            Assert.True(RunUntil(() => ScreenDump.Render().Contains("MainScreen(Clone)"), 60), ScreenDump.Render());
            Assert.Equal(Environment.UserName, app.AccountManager.LocalUser.Profile.fbFirstName);
            CloseWelcome();
            Click("SettingsButton", "Log out");
            Click("FbButton", "Logged out");
            Click("GenericPopup_SingleButton_P(Clone)", "FirstScreen");
            Assert.False(FB.IsLoggedIn);
            Assert.DoesNotContain("MainScreen(Clone)", ScreenDump.Render());
        });
    }

    // Invites go out by SMS, WhatsApp and the share sheet with the invite link; logging in from the social
    // screen makes the connect reward collectable: 20 gems and a reward popup on the main screen.
    [Fact]
    public void InvitesCarryTheLinkAndTheConnectRewardIsCollected()
    {
        WithServer((url, users) =>
        {
            var app = InMainScreen(url, NewDevice());
            Click("SocialButton", "InviteFriendsPanel");
            string link = SendSmsInvite();
            Assert.Contains("from_uid=" + MultiDevice.GetUserId(), link);
            Click("WhatsUpInvitePanelButton", null);
            Assert.True(RunUntil(() => AndroidJavaObject.SentMessages.Last().Key.EndsWith("Whatsapp"), 5));
            Assert.Contains(Uri.EscapeDataString("Come and play with me!"), AndroidJavaObject.SentMessages.Last().Value);
            Click("OtherInviteButton", null);

            long gems = app.PlayerGameManager.GetPlayerGame().Wallet.GetAmount("premium");
            Click("InviteFriendsPanel/MainButton", "Label \"Collect\"");
            Assert.DoesNotContain("friendCellPrefab", ScreenDump.Render()); // no invitable friends, no cells
            Click("InviteFriendsPanel/MainButton", null);
            Assert.True(RunUntil(() => app.PlayerGameManager.GetPlayerGame().RewardsSet["social_facebook"], 10));
            Assert.Equal(gems + 20, app.PlayerGameManager.GetPlayerGame().Wallet.GetAmount("premium"));
            Click("BackButton", "MainScreen(Clone)");
            SeePopup("Currency received!");

            // The debug screen unlinks Facebook: the server forgets the account, the app logs out and restarts
            Click("GenericPopup_SingleButton_P(Clone)", null);
            Click("DebugButton", "AccountButton");
            Click("AccountButton", "UnlinkFacebookButton");
            Click("UnlinkFacebookButton", "FirstScreen");
            Assert.False(users()[app.AccountManager.LocalUser.Uid].Accounts.ContainsKey("fb"));
            Assert.False(FB.IsLoggedIn);
        });
    }

    // A second player opens the invite link: both become friends and the inviter, at its next start,
    // gets the "friendship accepted" event: one more gang friend, a popup, and the new friend in its list.
    [Fact]
    public void AnOpenedInviteLinkMakesFriendsAndTellsTheInviter()
    {
        WithServer((url, users) =>
        {
            string inviterData = NewDevice();
            InMainScreen(url, inviterData);
            string inviter = MultiDevice.GetUserId();
            Click("SocialButton", "InviteFriendsPanel");
            string link = SendSmsInvite();
            Quit();
            System.Threading.Thread.Sleep(1100); // the friend installs after the invite was sent: recruited

            // queued commands wait while a game screen (the tutorial too) is up: the friend opens the link past it
            string friendData = OnDevice(NewDevice());
            PlayFrom(SourceRoot(), friendData, url, "TutorialGameScreen(Clone)");
            Quit();
            Branch.OpenedLink = link;
            PlayFrom(SourceRoot(), friendData, url, "MainScreen(Clone)");
            string friend = MultiDevice.GetUserId();
            Assert.True(RunUntil(() => users()[inviter].Inbox.Count == 1, 10));
            Assert.Equal("INBOX.FriendshipAccepted", users()[inviter].Inbox[0]["event"]);
            Assert.Contains(inviter, users()[friend].Friends);
            Assert.Contains(friend, users()[inviter].Friends);
            Quit();

            var app = PlayFrom(SourceRoot(), OnDevice(inviterData), url, "MainScreen(Clone)").GetComponent<AppController>();
            SeePopup("Your friend request was accepted.");
            Assert.Equal(1, app.PlayerGameManager.GetPlayerGame().GetGangFriendsCount());
            Assert.Empty(users()[inviter].Inbox);
            Click("GenericPopup_SingleButton_P(Clone)", null);
            Click("SocialButton", "InviteFriendsPanel");
            Click("PlayWithFriendsTab", "FriendCell(Clone)");
            Assert.Contains("WhatsappButton [button]", ScreenDump.Render());
            Assert.Equal(1, app.SocialContactsManager.FriendsCount);
        });
    }

    // Every 30 s outside a match the client pulls its inbox: an event another player sent meanwhile shows.
    [Fact]
    public void ThePeriodicSyncPullsEventsSentMeanwhile()
    {
        WithServer((url, users) =>
        {
            InMainScreen(url, NewDevice());
            Post(url, "social.sendEvents", "{\"event_type\":\"FriendshipAccepted\",\"data\":{\"" + MultiDevice.GetUserId()
                + "\":{\"title\":\"hi\",\"message\":\"hi\",\"recruited\":\"False\"}}}", "other-player");
            SeePopup("Your friend request was accepted.", 30);
            Assert.Empty(users()[MultiDevice.GetUserId()].Inbox);
        });
    }

    // A match-invite link opens the app on the main screen with the invite to the friend's room; OK joins that room.
    [Fact]
    public void AMatchInviteLinkShowsTheRoomInvite()
    {
        WithServer((url, users) =>
        {
            string data = NewDevice();
            PlayFrom(SourceRoot(), OnDevice(data), url, "TutorialGameScreen(Clone)");
            Quit();
            Branch.OpenedLink = "branch-standin://open?feature=MatchInvite&region=0&game_arena=1&room_name=room-42&sent_time=0&from_uid=x";
            PlayFrom(SourceRoot(), OnDevice(data), url, "MainScreen(Clone)");
            SeePopup("A friend invites you to room room-42.");
            Click("GenericPopup_SingleButton_P(Clone)", "LobbyScreen(Clone)", 30);
            Assert.Equal("room-42", GameObject.Find("NetLogic").GetComponent<NetLogic>().PhotonClient.CurrentRoom.Name);
        });
    }

    // A second device logs in with the same Facebook account: the server names the account's player, the
    // "account in use" popup offers to switch, and yes makes this device that player.
    [Fact]
    public void LinkingAnAccountOfAnotherPlayerSwitchesToIt()
    {
        WithServer((url, users) =>
        {
            Start.Boot(SourceRoot(), OnDevice(NewDevice()), url);
            SignedOutOfGoogle();
            Assert.True(RunUntil(() => InputDevice.Click("FirstScreen/FacebookButton"), 60), ScreenDump.Render());
            Assert.True(RunUntil(() => ScreenDump.Render().Contains("TutorialGameScreen(Clone)"), 30), ScreenDump.Render());
            string first = MultiDevice.GetUserId();
            Quit();

            Start.Boot(SourceRoot(), OnDevice(NewDevice()), url);
            SignedOutOfGoogle();
            Assert.NotEqual(first, MultiDevice.GetUserId());
            Assert.True(RunUntil(() => InputDevice.Click("FirstScreen/FacebookButton"), 60), ScreenDump.Render());
            Assert.True(RunUntil(() => ScreenDump.Render().Contains("Account in use"), 10), ScreenDump.Render());
            Click("Button1", null);
            Assert.True(RunUntil(() => MultiDevice.GetUserId() == first, 10));
        });
    }

    // The device's player has signed out of Google (its sign-in would link and play before the Facebook button).
    private static void SignedOutOfGoogle() { PlayerPrefs.SetInt("standin/googleplaygames/signed_out", 1); }

    private static string SendSmsInvite()
    {
        int sent = AndroidJavaObject.SentMessages.Count;
        Click("SmsInvitePanelButton", null);
        Assert.True(RunUntil(() => AndroidJavaObject.SentMessages.Count > sent, 5));
        var message = AndroidJavaObject.SentMessages.Last();
        Assert.EndsWith("SMS", message.Key);
        return message.Value.Substring(message.Value.IndexOf("branch-standin://", StringComparison.Ordinal));
    }

    // Runs until the main screen shows the popup with the text, closing the welcome popup if it comes first.
    private static void SeePopup(string text, double seconds = 10)
    {
        Assert.True(RunUntil(() => ScreenDump.Render().Contains(text) || InputDevice.Click("GenericPopup_P(Clone)/Window/Exit") && false, seconds),
            ScreenDump.Render());
    }

    private static AppController InMainScreen(string url, string data)
    {
        PlayFrom(SourceRoot(), OnDevice(data), url, "TutorialGameScreen(Clone)");
        Quit();
        var app = PlayFrom(SourceRoot(), OnDevice(data), url, "MainScreen(Clone)").GetComponent<AppController>();
        RunUntil(() => ScreenDump.Render().Contains("Welcome!"), 20);
        CloseWelcome();
        return app;
    }

    private static string _temp;

    // Each device is its own process: before a boot nothing of another device's memory is left (the user id cache).
    private static string OnDevice(string data)
    {
        foreach (string field in new[] { "_userId", "_deviceId" })
            typeof(MultiDevice).GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        return data;
    }

    private static string NewDevice()
    {
        return Path.Combine(_temp, "device-" + Guid.NewGuid().ToString("N"));
    }

    // The server stand-in on a free port with its state in a new folder; users() reads what it keeps.
    private static void WithServer(Action<string, Func<System.Collections.Generic.Dictionary<string, UserRecord>>> job)
    {
        string root = SourceRoot();
        _temp = Path.Combine(Path.GetTempPath(), "social-test-" + Guid.NewGuid().ToString("N"));
        string state = Path.Combine(_temp, "state");
        Engine.ConsoleLog = false;
        try
        {
            using (var server = (ServerHandle)ServerProgram.Start(0, 0, Path.Combine(root, "SOLVEDEX", "Data"), state))
                job(server.Url, () => ServerState.Load(Path.Combine(state, "users.json")).Users);
        }
        finally
        {
            Engine.ConsoleLog = true;
            Branch.OpenedLink = null;
            Directory.Delete(_temp, true);
        }
    }
}
