using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameServerStandIn;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static GameSession;

// RPCService against the game server stand-in: a batch that can't be delivered raises OnConnectionError,
// whose continuation sends the same batch again; then each request's callback runs in queue order before the
// batch callback, which has every request by method name.
[Collection("UnityEngine stand-in")]
public class RpcServiceTests
{
    [Fact]
    public void FailedBatchIsSentAgainByTheContinuation_ThenCallbacksRunInOrder()
    {
        var temp = Directory.CreateTempSubdirectory("rpc-tests").FullName;
        using var server = (ServerHandle)ServerProgram.Start(0, 0, ServerProgram.FindDataDir(), Path.Combine(temp, "state"));
        Engine.Boot(Path.Combine(temp, "res"), Path.Combine(temp, "data"));
        RPCService.SetServerURL("http://127.0.0.1:1/");
        var rpc = new GameObject("rpc").AddComponent<RPCService>();
        Action resend = null;
        rpc.OnConnectionError += retry => resend = retry;

        var order = new List<string>();
        Dictionary<string, RPCResponse> batch = null;
        foreach (var name in new[] { "login", "user.loadProfile" })
            rpc.AddRequest(new RPCRequest { Name = name, Params = name == "login" ? null : new Dictionary<string, object> { { "uid", "u1" } },
                Callback = r => order.Add(name + ":" + r.Success) });
        rpc.ExecuteRequests(all => { order.Add("batch"); batch = all; });

        RunUntil(() => resend != null, 20);
        Assert.NotNull(resend);
        Assert.Empty(order);

        RPCService.SetServerURL(server.Url);
        resend();
        RunUntil(() => batch != null, 20);
        Assert.Equal(new[] { "login:True", "user.loadProfile:True", "batch" }, order);
        Assert.True(((Dictionary<string, object>)batch["login"].Result)["saved_game"] is string);
        Assert.IsType<Dictionary<string, object>>(batch["user.loadProfile"].Result);
    }
}
