// The program's start. It does Unity's part and no more: lays out the scene the game expects
// (the AppController object with its managers, the PopupManager object, the game camera, the UI
// camera and the curtain), points the settings at this machine (data folder, Server/URL at the game
// server stand-in, the client's fake-server switch for RPC commands), then runs the player loop at 60
// frames a second and hands each typed line to the input device stand-in.
//
//   dotnet run --project start [-- --data DIR] [--state DIR] [--port N] [--relay-port N] [--server URL] [--link URL]
//
// Without --server it starts the game server stand-in (and its Photon relay) in this process; with --server,
// --relay-port names that server's relay (else PHOTON_RELAY_PORT, else 5056). --link opens the
// app by a deep link, as the device does when a link is tapped (see stubs/Others/Branch).
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using MinoVo;
using SOLVEDEX;
using UnityEngine;
using UnityEngine.StandIn;
using GameServerStandIn;

public static class Start
{
    public static int Main(string[] args)
    {
        string root = FindRoot();
        string data = Arg(args, "--data", Path.Combine(Path.GetTempPath(), "game-client-data"));
        string state = Arg(args, "--state", Path.Combine(Path.GetTempPath(), "game-server-state"));
        string url = Arg(args, "--server", null);
        IDisposable server = null;
        if (url == null)
        {
            var handle = (ServerHandle)ServerProgram.Start(int.Parse(Arg(args, "--port", "0")),
                int.Parse(Arg(args, "--relay-port", "0")), Path.Combine(root, "SOLVEDEX", "Data"), state);
            server = handle;
            url = handle.Url;
        }
        else if (Arg(args, "--relay-port", null) != null)
        {
            ExitGames.Client.Photon.StandIn.RelaySettings.Port = int.Parse(Arg(args, "--relay-port", null));
        }
        Branch.OpenedLink = Arg(args, "--link", null);
        Boot(root, data, url);

        var lines = new BlockingCollection<string>();
        bool quit = false;
        Engine.Quit += () => quit = true;
        new Thread(() => { string l; while ((l = Console.ReadLine()) != null) lines.Add(l); lines.CompleteAdding(); }) { IsBackground = true }.Start();
        while (!quit)
        {
            while (lines.TryTake(out var line))
            {
                var output = InputDevice.Execute(line);
                if (!string.IsNullOrEmpty(output)) Console.WriteLine(output);
            }
            if (lines.IsCompleted) Application.Quit();
            Engine.Frame();
            Thread.Sleep(16);
        }
        // The device keeps a closing app alive a moment: what it sent on its way out (the save) arrives.
        for (int i = 0; i < 60; i++) { Engine.Frame(); Thread.Sleep(16); }
        server?.Dispose();
        return 0;
    }

    // Boots the engine stand-in on the game's resources, points the settings at this machine and lays out the scene.
    public static GameObject Boot(string root, string dataFolder, string serverUrl)
    {
        Engine.Boot(Path.Combine(root, "SOLVEDEX", "Resources"), dataFolder);
        GameSettings.ServerSettings.RPCUrl.Value = serverUrl; // the game reads the setting once per process
        AppDefinesConverter.RpcCommandFakeServer = true;
        return Engine.LoadScene(LayOutScene);
    }

    static GameObject LayOutScene()
    {
        var camera = new GameObject("UICamera").AddComponent<Camera>();
        var gameCamera = new GameObject("MainCamera") { tag = "MainCamera" };
        gameCamera.AddComponent<Camera>();
        gameCamera.AddComponent<CameraController>();
        var curtainObject = new GameObject("Curtain");
        curtainObject.AddComponent<Animator>();
        var curtain = curtainObject.AddComponent<AnimatorShowable>();
        curtainObject.AddComponent<CurtainClips>();

        var popups = new GameObject("PopupManager");
        popups.SetActive(false);
        popups.AddComponent<PopupManager>();
        popups.AddComponent<PopupEventsHandler>();

        var app = new GameObject("AppController");
        app.SetActive(false);
        Set(app.AddComponent<ScreensManager>(), "_uiCamera", camera);
        Set(app.GetComponent<ScreensManager>(), "_curtain", curtain);
        app.AddComponent<AssetDownloadManager>();
        app.AddComponent<AsyncCommandManager>();
        app.AddComponent<AsyncCommandGenerator>();
        Set(app.AddComponent<AppController>(), "_popupManager", popups.GetComponent<PopupManager>());
        popups.SetActive(true);
        app.SetActive(true);
        return app;
    }

    // What the inspector does: sets a serialized field.
    static void Set(object component, string field, object value)
    {
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(component, value);
    }

    static string Arg(string[] args, string name, string fallback)
    {
        int i = Array.IndexOf(args, name);
        return i >= 0 && i + 1 < args.Length ? args[i + 1] : fallback;
    }

    public static string FindRoot()
    {
        foreach (var start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
            for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                if (Directory.Exists(Path.Combine(dir.FullName, "SOLVEDEX"))) return dir.FullName;
        throw new DirectoryNotFoundException("SOLVEDEX not found above " + AppContext.BaseDirectory);
    }
}

// Stands in for the curtain's animation clips: in Unity the "Visible" and "Hidden" clips set the
// curtain's animIsVisible/animIsHidden flags; here they follow the Animator's "Show" parameter.
public class CurtainClips : MonoBehaviour
{
    static readonly FieldInfo Visible = typeof(AnimatorShowable).GetField("animIsVisible", BindingFlags.Instance | BindingFlags.NonPublic);
    static readonly FieldInfo Hidden = typeof(AnimatorShowable).GetField("animIsHidden", BindingFlags.Instance | BindingFlags.NonPublic);

    void Update()
    {
        bool show = GetComponent<Animator>().GetBool("Show");
        var curtain = GetComponent<AnimatorShowable>();
        Visible.SetValue(curtain, show);
        Hidden.SetValue(curtain, !show);
    }
}
