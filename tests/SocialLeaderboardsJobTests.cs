using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using GameServerStandIn;
using SOLVEDEX;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static GameSession;

// Social, leaderboards and rankings (jobs K1, L1, L3), driven from the main screen of a returning player.
[Collection("UnityEngine stand-in")]
public class SocialLeaderboardsJobTests
{
    [Fact]
    public void LeaderboardShowsThePlayersOfTheServer()
    {
        InMainScreen(true, app =>
        {
            Assert.True(RunUntil(() => InputDevice.Click("LeaderboardsButton"), 10));
            RunUntil(() => Regex.Matches(ScreenDump.Render(), @"LeaderboardCell\(Clone\)").Count == 2, 10);
            string screen = ScreenDump.Render();
            Assert.Equal(2, Regex.Matches(screen, @"LeaderboardCell\(Clone\)").Count);
            Assert.Contains("PlaceText \"2\"", screen);
            Assert.Equal(2, app.LeaderboardsManager.GetData(LeaderboardsManager.Filter.General).scores.Count);
        });
    }

    [Fact]
    public void SocialScreenListsTheFriendsTheServerKeeps()
    {
        InMainScreen(true, app =>
        {
            Assert.True(RunUntil(() => InputDevice.Click("SocialButton"), 10));
            RunUntil(() => ScreenDump.Render().Contains("FriendCell(Clone)"), 10);
            string screen = ScreenDump.Render();
            Assert.Contains("FriendsListPanel", screen);
            Assert.True(screen.Contains("FriendCell(Clone)"), screen);
            Assert.Equal(1, app.SocialContactsManager.FriendsCount);
        }, true);
    }

    [Fact]
    public void RankingsShowTheLadderAndThePlayersRank()
    {
        InMainScreen(false, app =>
        {
            Assert.True(RunUntil(() => InputDevice.Click("RankingsButton"), 10));
            RunUntil(() => ScreenDump.Render().Contains("RankingsScreen(Clone)"), 10);
            string screen = ScreenDump.Render();
            Assert.Contains("Trophies \"500\"", screen);
            Assert.Contains("PlayerRankName \"Unranked\"", screen);
            Assert.Equal(0, app.AccountManager.JKOProfile.rank);
        });
    }

    // Boots the server stand-in (and, if asked, a second player first), then the same player twice: the second boot
    // is a returning player on the main screen, its welcome popup closed.
    private static void InMainScreen(bool otherPlayer, Action<AppController> job, bool befriend = false)
    {
        string root = SourceRoot();
        string temp = Path.Combine(Path.GetTempPath(), "leaderboards-test-" + Guid.NewGuid().ToString("N"));
        string data = Path.Combine(temp, "data"), state = Path.Combine(temp, "state");
        Engine.ConsoleLog = false;
        try
        {
            using (var server = (ServerHandle)ServerProgram.Start(0, 0, Path.Combine(root, "006_SOLVEDEX", "Data"), state))
            {
                if (otherPlayer)
                {
                    // another device logs in: the server stand-in now has a second player
                    Post(server.Url, "login", "{}", "other-player");
                }
                PlayFrom(root, data, server.Url, "TutorialGameScreen(Clone)");
                if (befriend) Post(server.Url, "social.addFriends", "{\"friend_ids\":[\"other-player\"]}", MultiDevice.GetUserId());
                Quit();
                var app = PlayFrom(root, data, server.Url, "MainScreen(Clone)").GetComponent<AppController>();
                RunUntil(() => InputDevice.Click("Exit"), 10);
                job(app);
            }
        }
        finally
        {
            Engine.ConsoleLog = true;
            Directory.Delete(temp, true);
        }
    }

    // One JSON-RPC call to the server stand-in, as another device (or the server's own side of a friendship) makes it.
    private static void Post(string url, string method, string parameters, string uid)
    {
        using (var http = new HttpClient())
            http.PostAsync(url, new StringContent("[{\"jsonrpc\":\"2.0\",\"id\":1,\"method\":\"" + method + "\",\"params\":" + parameters
                + ",\"uid\":\"" + uid + "\",\"session_id\":\"\"}]")).Result.EnsureSuccessStatusCode();
    }
}
