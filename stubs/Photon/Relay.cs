// Stand-in for the Photon cloud (name server, master and game servers; not available off-line): a TCP relay
// on 127.0.0.1 that the game server stand-in hosts. It keeps rooms per AppId/AppVersion (create, join,
// join-or-create, random join by expected properties and max players, open/visible/full), numbers
// actors from 1 (the master client is the lowest), merges room and player properties and forwards them
// as PropertiesChanged events, forwards raised events to Others/All/MasterClient with the sender's
// actor number, sends Join/Leave events, answers region requests and pings with its clock.
// RelaySettings.Port is where the client stand-in connects: PHOTON_RELAY_PORT, else 5056, or set by code.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ExitGames.Client.Photon.LoadBalancing;

namespace ExitGames.Client.Photon.StandIn
{
    public static class RelaySettings
    {
        public static int Port { get; set; } = int.TryParse(Environment.GetEnvironmentVariable("PHOTON_RELAY_PORT"), out int port) ? port : 5056;
    }

    public sealed class Relay
    {
        private sealed class Connection
        {
            public TcpClient Tcp;
            public string Lobby;
            public RoomState Room;
            public int Actor;
            public Hashtable Properties;

            public void Send(Message message)
            {
                lock (this)
                {
                    try
                    {
                        Wire.Write(Tcp.GetStream(), message);
                    }
                    catch (Exception)
                    {
                        // gone; its reader thread cleans up
                    }
                }
            }
        }

        private sealed class RoomState
        {
            public string Name;
            public string Lobby;
            public int NextActor = 1;
            public readonly Hashtable Properties = new Hashtable();
            public readonly SortedDictionary<int, Connection> Actors = new SortedDictionary<int, Connection>();

            public bool Open => !false.Equals(Properties[GamePropertyKey.IsOpen]);

            public bool Visible => !false.Equals(Properties[GamePropertyKey.IsVisible]);

            public bool Full => Properties[GamePropertyKey.MaxPlayers] is byte max && max > 0 && Actors.Count >= max;
        }

        private readonly object _gate = new object();
        private readonly List<RoomState> _rooms = new List<RoomState>();
        private readonly List<Connection> _connections = new List<Connection>();
        private readonly Stopwatch _clock = new Stopwatch();
        private TcpListener _listener;

        /// <param name="port">0 takes a free port (read Port after Start).</param>
        public Relay(int port)
        {
            Port = port;
        }

        public int Port { get; private set; }

        /// <summary>The regions the relay answers with; all of them are this relay.</summary>
        public string[] Regions { get; set; } = { "eu" };

        public void Start()
        {
            _listener = new TcpListener(IPAddress.Loopback, Port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            _clock.Start();
            new Thread(AcceptLoop) { IsBackground = true, Name = "Photon relay" }.Start();
        }

        public void Stop()
        {
            _listener?.Stop();
            lock (_gate)
            {
                foreach (Connection c in _connections)
                {
                    c.Tcp.Close();
                }
            }
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    var c = new Connection { Tcp = _listener.AcceptTcpClient() };
                    c.Tcp.NoDelay = true;
                    lock (_gate)
                    {
                        _connections.Add(c);
                    }
                    new Thread(() => Serve(c)) { IsBackground = true, Name = "Photon relay connection" }.Start();
                }
            }
            catch (Exception)
            {
                // stopped
            }
        }

        private void Serve(Connection c)
        {
            try
            {
                while (true)
                {
                    Message m = Wire.Read(c.Tcp.GetStream());
                    if (m.Kind == Message.Ping)
                    {
                        m.Kind = Message.Pong;
                        m.Parameters[2] = (int)_clock.ElapsedMilliseconds;
                        c.Send(m);
                    }
                    else if (m.Kind == Message.Request)
                    {
                        lock (_gate)
                        {
                            Handle(c, m.Code, m.Parameters);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // closed by either side, or sent something the relay can't read
            }
            lock (_gate)
            {
                _connections.Remove(c);
                Leave(c);
            }
            c.Tcp.Close();
        }

        private void Handle(Connection c, byte code, Dictionary<byte, object> p)
        {
            var response = new Message { Kind = Message.Response, Code = code };
            switch (code)
            {
                case OperationCode.Authenticate:
                    c.Lobby = p[ParameterCode.AppId] + "/" + p[ParameterCode.AppVersion];
                    break;
                case OperationCode.GetRegions:
                    response.Parameters[ParameterCode.Region] = Regions;
                    response.Parameters[ParameterCode.Address] = Regions.Select(r => "127.0.0.1:" + Port).ToArray();
                    break;
                case OperationCode.JoinRandomGame:
                    var filter = (Hashtable)p[ParameterCode.GameProperties];
                    RoomState found = _rooms.FirstOrDefault(r => r.Lobby == c.Lobby && r.Open && r.Visible && !r.Full
                        && filter.All(f => Equals(r.Properties[f.Key], f.Value)));
                    if (found == null)
                    {
                        Fail(c, response, ErrorCode.NoRandomMatchFound, "No match found");
                        return;
                    }
                    Join(c, found, p, response);
                    return;
                case OperationCode.CreateGame:
                case OperationCode.JoinGame:
                    string name = p.GetValueOrDefault(ParameterCode.RoomName) as string ?? Guid.NewGuid().ToString();
                    RoomState room = _rooms.Find(r => r.Lobby == c.Lobby && r.Name == name);
                    bool create = code == OperationCode.CreateGame || Equals(p.GetValueOrDefault(ParameterCode.JoinMode), (byte)1);
                    if (room == null && create)
                    {
                        room = new RoomState { Name = name, Lobby = c.Lobby };
                        Merge(room.Properties, (Hashtable)p[ParameterCode.GameProperties]);
                        _rooms.Add(room);
                    }
                    else if (code == OperationCode.CreateGame)
                    {
                        Fail(c, response, ErrorCode.GameIdAlreadyExists, "A game with this name exists");
                        return;
                    }
                    else if (room == null || !room.Open || room.Full)
                    {
                        Fail(c, response, room == null ? ErrorCode.GameDoesNotExist : room.Full ? ErrorCode.GameFull : ErrorCode.GameClosed, "Cannot join " + name);
                        return;
                    }
                    Join(c, room, p, response);
                    return;
                case OperationCode.SetProperties:
                    if (c.Room != null)
                    {
                        var properties = (Hashtable)p[ParameterCode.Properties];
                        int target = p.GetValueOrDefault(ParameterCode.ActorNr) as int? ?? 0;
                        Connection actor;
                        Merge(target == 0 ? c.Room.Properties : c.Room.Actors.TryGetValue(target, out actor) ? actor.Properties : new Hashtable(), properties);
                        Broadcast(c.Room.Actors.Values.Where(a => a != c), EventCode.PropertiesChanged, c.Actor,
                            ParameterCode.TargetActorNr, target, ParameterCode.Properties, properties);
                    }
                    return;
                case OperationCode.RaiseEvent:
                    if (c.Room != null)
                    {
                        var receivers = (ReceiverGroup)(p.GetValueOrDefault(ParameterCode.ReceiverGroup) as byte? ?? 0);
                        IEnumerable<Connection> to = c.Room.Actors.Values;
                        to = receivers == ReceiverGroup.All ? to : receivers == ReceiverGroup.MasterClient ? to.Take(1) : to.Where(a => a != c);
                        Broadcast(to, (byte)p[ParameterCode.Code], c.Actor, ParameterCode.Data, p.GetValueOrDefault(ParameterCode.Data));
                    }
                    return;
                default:
                    Fail(c, response, -2, "Operation " + code + " is not served by the relay");
                    return;
            }
            c.Send(response);
        }

        private static void Fail(Connection c, Message response, short returnCode, string debugMessage)
        {
            response.ReturnCode = returnCode;
            response.DebugMessage = debugMessage;
            c.Send(response);
        }

        private void Join(Connection c, RoomState room, Dictionary<byte, object> p, Message response)
        {
            Leave(c);
            c.Room = room;
            c.Actor = room.NextActor++;
            c.Properties = new Hashtable();
            Merge(c.Properties, p.GetValueOrDefault(ParameterCode.PlayerProperties) as Hashtable);
            room.Actors[c.Actor] = c;
            var players = new Hashtable();
            foreach (KeyValuePair<int, Connection> a in room.Actors)
            {
                players[a.Key] = a.Value.Properties;
            }
            response.Parameters[ParameterCode.RoomName] = room.Name;
            response.Parameters[ParameterCode.ActorNr] = c.Actor;
            response.Parameters[ParameterCode.GameProperties] = room.Properties;
            response.Parameters[ParameterCode.PlayerProperties] = players;
            c.Send(response);
            Broadcast(room.Actors.Values, EventCode.Join, c.Actor,
                ParameterCode.PlayerProperties, c.Properties, ParameterCode.ActorList, room.Actors.Keys.ToArray());
        }

        private void Leave(Connection c)
        {
            RoomState room = c.Room;
            if (room == null)
            {
                return;
            }
            c.Room = null;
            room.Actors.Remove(c.Actor);
            if (room.Actors.Count == 0)
            {
                _rooms.Remove(room);
            }
            else
            {
                Broadcast(room.Actors.Values, EventCode.Leave, c.Actor);
            }
        }

        /// <summary>Sends an event from the sender actor with the given key/value parameter pairs.</summary>
        private static void Broadcast(IEnumerable<Connection> to, byte eventCode, int sender, params object[] keysAndValues)
        {
            var message = new Message { Kind = Message.Event, Code = eventCode };
            message.Parameters[ParameterCode.ActorNr] = sender;
            for (int i = 0; i < keysAndValues.Length; i += 2)
            {
                message.Parameters[(byte)keysAndValues[i]] = keysAndValues[i + 1];
            }
            foreach (Connection c in to.ToList())
            {
                c.Send(message);
            }
        }

        private static void Merge(Hashtable target, Hashtable source)
        {
            foreach (KeyValuePair<object, object> p in source ?? new Hashtable())
            {
                LoadBalancingClient.Merge(target, p.Key, p.Value);
            }
        }
    }
}
