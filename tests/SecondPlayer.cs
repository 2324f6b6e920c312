using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using GameServerStandIn;
using Xunit;

// A second player for the tests of play between two devices: a start process against the test's server stand-in
// and its relay, fed typed commands on its stdin.
internal sealed class SecondPlayer : IDisposable
{
    private readonly Process _process;
    private readonly StringBuilder _output = new StringBuilder();

    public SecondPlayer(string root, ServerHandle server, string data)
    {
        var start = new ProcessStartInfo("dotnet")
        {
            WorkingDirectory = root,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            UseShellExecute = false
        };
        foreach (string arg in new[] { Path.Combine(AppContext.BaseDirectory, "start.dll"), "--server", server.Url, "--relay-port", server.RelayPort.ToString(), "--data", data })
            start.ArgumentList.Add(arg);
        _process = Process.Start(start);
        _process.OutputDataReceived += (_, e) => { lock (_output) _output.AppendLine(e.Data); };
        _process.BeginOutputReadLine();
    }

    // Waits for the screen, pressing the loading screen's Play button if it is offered, then closes the
    // welcome promotion of a returning player's main screen if it is there.
    public void Reach(string screen)
    {
        var clock = Stopwatch.StartNew();
        string shown;
        while (!(shown = Until("screen", "\n", 5)).Contains(screen) && clock.Elapsed.TotalSeconds < 90)
            if (shown.Contains("PlayButton [button]")) _process.StandardInput.WriteLine("click FirstScreen/PlayButton");
        Assert.Contains(screen, Until("screen", screen, 5));
        _process.StandardInput.WriteLine("click GenericPopup_P(Clone)/Window/Exit");
    }

    // Types the command once a second until what the program prints after it contains the text; returns that output.
    public string Until(string command, string expected, double seconds)
    {
        var clock = Stopwatch.StartNew();
        while (clock.Elapsed.TotalSeconds < seconds)
        {
            int mark;
            lock (_output) mark = _output.Length;
            _process.StandardInput.WriteLine(command);
            Thread.Sleep(1000);
            string since;
            lock (_output) since = _output.ToString(mark, _output.Length - mark);
            if (since.Contains(expected)) return since;
        }
        string all;
        lock (_output) all = _output.ToString();
        throw new Xunit.Sdk.XunitException("second player: no \"" + expected + "\" after \"" + command + "\"\n" + all.Substring(System.Math.Max(0, all.Length - 4000)));
    }

    // Quits as the device does (end of input) and waits for the program to end.
    public void Dispose()
    {
        _process.StandardInput.Close();
        if (!_process.WaitForExit(30000)) _process.Kill();
        _process.Dispose();
    }
}
