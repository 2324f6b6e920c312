using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using SOLVEDEX;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static GameSession;

// Social, leaderboards and rankings, driven from the main screen of a returning player.
[Collection("UnityEngine stand-in")]
public class SocialLeaderboardsJobTests
{
    [Fact]
    public void LeaderboardShowsThePlayersOfTheServer()
    {
        FromMainScreen(run =>
        {
            Assert.True(RunUntil(() => InputDevice.Click("LeaderboardsButton"), 10));
            RunUntil(() => Regex.Matches(ScreenDump.Render(), @"LeaderboardCell\(Clone\)").Count == 2, 10);
            string screen = ScreenDump.Render();
            Assert.Equal(2, Regex.Matches(screen, @"LeaderboardCell\(Clone\)").Count);
            Assert.Contains("PlaceText \"2\"", screen);
            Assert.Equal(2, run.App.LeaderboardsManager.GetData(LeaderboardsManager.Filter.General).scores.Count);
        }, beforeBoot: OtherPlayer);
    }

    [Fact]
    public void SocialScreenListsTheFriendsTheServerKeeps()
    {
        FromMainScreen(run =>
        {
            Click("SocialButton", "InviteFriendsPanel");
            Assert.DoesNotContain("FriendsListPanel", ScreenDump.Render()); // the invite tab is the one open first
            Click("PlayWithFriendsTab", "FriendCell(Clone)");
            string screen = ScreenDump.Render();
            Assert.Equal(2, Regex.Matches(screen, @"FriendCell\(Clone\)").Count);
            Assert.Contains("Name \"Ann\"", screen);
            Assert.Contains("Name \"Bob\"", screen);
            Assert.Equal(2, run.App.SocialContactsManager.FriendsCount);
        }, beforeBoot: run =>
        {
            foreach (var (uid, name) in new[] { ("other-player", "Ann"), ("third-player", "Bob") })
            {
                Post(run.Server.Url, "login", "{}", uid);
                Post(run.Server.Url, "user.updateProfile", "{\"profile\":{\"fb_first_name\":\"" + name + "\"}}", uid);
            }
        }, afterTutorial: run => Post(run.Server.Url, "social.addFriends", "{\"friend_ids\":[\"other-player\",\"third-player\"]}", MultiDevice.GetUserId()));
    }

    [Fact]
    public void RankingsShowTheLadderAndThePlayersRank()
    {
        FromMainScreen(run =>
        {
            Assert.True(RunUntil(() => InputDevice.Click("RankingsButton"), 10));
            RunUntil(() => ScreenDump.Render().Contains("RankingsScreen(Clone)"), 10);
            string screen = ScreenDump.Render();
            Assert.Contains("Trophies \"500\"", screen);
            Assert.Contains("PlayerRankName \"Unranked\"", screen);
            Assert.Equal(0, run.App.AccountManager.JKOProfile.rank);
            // Trophies won are sent with the profile, which the next start loads from the server.
            run.App.RankManager.UpdatePlayerTrophies(14);
            Assert.True(RunUntil(() => Convert.ToInt64(GameServerStandIn.ServerState.Load(System.IO.Path.Combine(run.State, "users.json"))
                .Users[MultiDevice.GetUserId()].Profile.GetValueOrDefault("trophies")) == 14, 5));
        });
    }

    // Another device logs in: the server stand-in now has a second player.
    private static void OtherPlayer(Run run) { Post(run.Server.Url, "login", "{}", "other-player"); }
}
