using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using GameServerStandIn;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static GameSession;

// The device's own sign-in: on this Android build, Google Play Games, whose plain stand-in
// answers with the Google account of the device (one per data folder).
[Collection("UnityEngine stand-in")]
public class PlatformSignInJobTests
{
    // A new player's boot signs in and links the device's Google account: the server keeps it in the player's
    // profile. A lost session logs the guest out: signed out of Google, the restart makes a new guest, not linked.
    [Fact]
    public void ANewPlayerLinksTheDevicesGoogleAccountAndALostSessionSignsOut()
    {
        string root = SourceRoot();
        string temp = Path.Combine(Path.GetTempPath(), "platform-test-" + Guid.NewGuid().ToString("N"));
        string state = Path.Combine(temp, "state");
        Func<Dictionary<string, UserRecord>> users = () => ServerState.Load(Path.Combine(state, "users.json")).Users;
        foreach (string field in new[] { "_userId", "_deviceId" }) // a new device: nothing of an earlier one is cached
            typeof(MultiDevice).GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        Engine.ConsoleLog = false;
        try
        {
            using (var server = (ServerHandle)ServerProgram.Start(0, 0, Path.Combine(root, "SOLVEDEX", "Data"), state))
            {
                PlayFrom(root, Path.Combine(temp, "data"), server.Url, "TutorialGameScreen(Clone)");
                string uid = MultiDevice.GetUserId();
                string google = PlayGamesPlatform.Instance.GetUserId();
                Assert.Matches("^g[0-9]{20}$", google);
                Assert.True(RunUntil(() => users()[uid].Profile.GetValueOrDefault("google_id") as string == google, 10));

                // The same player logs in elsewhere: this device's session ends at its next request (the save when
                // it goes to the background); the popup's OK logs the guest out.
                using (var http = new HttpClient())
                    http.PostAsync(server.Url, new StringContent("[{\"jsonrpc\":\"2.0\",\"id\":1,\"method\":\"login\",\"params\":{},\"uid\":\""
                        + uid + "\",\"session_id\":\"\"}]", Encoding.UTF8, "application/json")).Result.EnsureSuccessStatusCode();
                InputDevice.Execute("background 10");
                Assert.True(RunUntil(() => ScreenDump.Render().Contains("Session lost"), 20), ScreenDump.Render());
                Assert.True(RunUntil(() => InputDevice.Click("GenericPopup_SingleButton_P(Clone)"), 5), ScreenDump.Render());
                Assert.True(RunUntil(() => ScreenDump.Render().Contains("FirstScreen"), 30), ScreenDump.Render());
                RunUntil(() => false, 2);
                Assert.Equal(string.Empty, PlayGamesPlatform.Instance.GetUserId());
                Assert.NotEqual(uid, MultiDevice.GetUserId());
                Assert.False(users()[MultiDevice.GetUserId()].Profile.ContainsKey("google_id"));
                Assert.Equal(google, users()[uid].Profile["google_id"]);
                Assert.DoesNotContain("Account in use", ScreenDump.Render());
                Quit();
            }
        }
        finally
        {
            Time.timeScale = 1f;
            Engine.ConsoleLog = true;
            Directory.Delete(temp, true);
        }
    }
}
