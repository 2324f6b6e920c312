// Stand-in for the maker's game server (JSON-RPC over HTTP), not available here: the program's start.
// It answers JSON-RPC 2.0 batches on http://127.0.0.1:PORT/ (see GameServer) and hosts the Photon relay.
// Settings: --port N (else GAME_SERVER_PORT, else 8780), --relay-port N (else PHOTON_RELAY_PORT, else 5056),
// --data DIR (else SOLVEDEX/Data found by walking up from the executable or the working folder),
// --state DIR (else <temp>/game-server-state). Port 0 takes a free port.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ExitGames.Client.Photon.StandIn;

namespace GameServerStandIn
{
    public static class ServerProgram
    {
        public static int Main(string[] args)
        {
            string Arg(string name)
            {
                int i = Array.IndexOf(args, name);
                return i >= 0 && i + 1 < args.Length ? args[i + 1] : null;
            }

            int port = int.Parse(Arg("--port") ?? Environment.GetEnvironmentVariable("GAME_SERVER_PORT") ?? "8780");
            int relayPort = int.Parse(Arg("--relay-port") ?? Environment.GetEnvironmentVariable("PHOTON_RELAY_PORT") ?? "5056");
            string dataDir = Arg("--data") ?? FindDataDir();
            if (dataDir == null)
            {
                Console.Error.WriteLine("no data folder: pass --data DIR (SOLVEDEX/Data)");
                return 2;
            }

            string stateDir = Arg("--state") ?? Path.Combine(Path.GetTempPath(), "game-server-state");
            using (Start(port, relayPort, dataDir, stateDir))
            {
                Thread.Sleep(Timeout.Infinite);
            }

            return 0;
        }

        /// <summary>Starts the HTTP server and the relay in this process; disposing stops both.</summary>
        public static IDisposable Start(int port, int relayPort, string dataDir, string stateDir)
        {
            return new ServerHandle(port, relayPort, dataDir, stateDir);
        }

        /// <summary>SOLVEDEX/Data of the repo above the executable or the working folder, or null.</summary>
        public static string FindDataDir()
        {
            foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
            {
                for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    if (Directory.Exists(Path.Combine(dir.FullName, "SOLVEDEX")))
                    {
                        return Path.Combine(dir.FullName, "SOLVEDEX", "Data");
                    }
                }
            }

            return null;
        }
    }

    public sealed class ServerHandle : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Relay _relay;
        private readonly GameServer _server;

        public ServerHandle(int port, int relayPort, string dataDir, string stateDir)
        {
            _server = new GameServer(new ConfigStore(dataDir), stateDir);
            Port = port == 0 ? FreePort() : port;
            _listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            _listener.Start();
            _relay = new Relay(relayPort);
            _relay.Start();
            RelayPort = _relay.Port;
            RelaySettings.Port = RelayPort;
            new Thread(Serve) { IsBackground = true, Name = "game server" }.Start();
            Console.WriteLine("photon relay on 127.0.0.1:" + RelayPort);
            Console.WriteLine("listening on " + Url);
        }

        public int Port { get; }

        public int RelayPort { get; }

        public string Url => "http://127.0.0.1:" + Port + "/";

        public void Dispose()
        {
            _listener.Close();
            _relay.Stop();
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return; // closed
                }

                HttpListenerResponse response = context.Response;
                try
                {
                    if (context.Request.HttpMethod != "POST")
                    {
                        response.StatusCode = 405;
                        response.Close();
                        continue;
                    }

                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    byte[] bytes = Encoding.UTF8.GetBytes(_server.HandleBatch(body));
                    response.ContentType = "application/json";
                    response.ContentLength64 = bytes.Length;
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                    response.Close();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("game server: " + e.Message);
                    response.Abort();
                }
            }
        }
    }
}
