// Stand-in for the Photon LoadBalancing client (LoadBalancingClient, LoadBalancingPeer, Room, RoomInfo, Player,
// RoomOptions, RaiseEventOptions, TypedLobby; Photon LoadBalancing SDK 4.x, not on NuGet). Name server,
// master and game server are one relay connection; the client walks the states the game waits for
// (ConnectingToNameServer -> ConnectedToNameServer -> Authenticating -> ConnectingToMasterserver ->
// ConnectedToMasterserver, then on a join ConnectingToGameserver -> Joining -> Joined; Disconnected),
// keeps the room and its players up to date from join/leave/property events, and hands every response
// and event to OnOpResponseAction / OnEventAction after doing so. Rooms are kept apart by AppId and
// AppVersion, not by region: one relay serves every region.
using System;
using System.Collections.Generic;

namespace ExitGames.Client.Photon.LoadBalancing
{
    public class LoadBalancingPeer : PhotonPeer
    {
        public LoadBalancingPeer(IPhotonPeerListener listener, ConnectionProtocol protocolType) : base(listener, protocolType)
        {
        }
    }

    public class TypedLobby
    {
    }

    public class RaiseEventOptions
    {
        public static readonly RaiseEventOptions Default = new RaiseEventOptions();

        public ReceiverGroup Receivers;
    }

    public class RoomOptions
    {
        public byte MaxPlayers;
        public Hashtable CustomRoomProperties;
        public string[] CustomRoomPropertiesForLobby;
        public string[] Plugins;

        public bool IsVisible { get; set; } = true;

        public bool PublishUserId { get; set; }
    }

    public class RoomInfo
    {
        public string Name { get; set; }

        public Hashtable CustomProperties { get; } = new Hashtable();
    }

    public class Room : RoomInfo
    {
        private readonly LoadBalancingClient _client;
        private bool _isOpen = true;

        internal Room(LoadBalancingClient client, string name)
        {
            _client = client;
            Name = name;
        }

        public Dictionary<int, Player> Players { get; } = new Dictionary<int, Player>();

        public bool IsOpen
        {
            get { return _isOpen; }
            set
            {
                _isOpen = value;
                _client.SendProperties(new Hashtable { { GamePropertyKey.IsOpen, value } }, null);
            }
        }

        public virtual Player GetPlayer(int id)
        {
            Player player;
            Players.TryGetValue(id, out player);
            return player;
        }

        internal void Apply(Hashtable properties)
        {
            foreach (KeyValuePair<object, object> p in properties)
            {
                if (p.Key is byte code && code == GamePropertyKey.IsOpen)
                {
                    _isOpen = (bool)p.Value;
                }
                else if (p.Key is string)
                {
                    LoadBalancingClient.Merge(CustomProperties, p.Key, p.Value);
                }
            }
        }
    }

    public class Player
    {
        private readonly LoadBalancingClient _client;

        internal Player(LoadBalancingClient client, int id)
        {
            _client = client;
            ID = id;
        }

        public int ID { get; internal set; }

        public bool IsLocal => this == _client.LocalPlayer;

        public string NickName { get; set; }

        public string UserId { get; set; }

        public Hashtable CustomProperties { get; } = new Hashtable();

        /// <summary>Sets the values at once; in a room they go to the others as a PropertiesChanged event,
        /// outside one they go along with the next join.</summary>
        public void SetCustomProperties(Hashtable propertiesToSet)
        {
            var custom = new Hashtable();
            foreach (KeyValuePair<object, object> p in propertiesToSet)
            {
                if (p.Key is string)
                {
                    custom[p.Key] = p.Value;
                }
            }
            Apply(custom);
            if (_client.State == ClientState.Joined)
            {
                _client.SendProperties(custom, ID);
            }
        }

        internal void Apply(Hashtable properties)
        {
            foreach (KeyValuePair<object, object> p in properties)
            {
                if (p.Key is string)
                {
                    LoadBalancingClient.Merge(CustomProperties, p.Key, p.Value);
                }
                else if (Equals(p.Key, ActorProperties.PlayerName))
                {
                    NickName = (string)p.Value;
                }
                else if (Equals(p.Key, ActorProperties.UserId))
                {
                    UserId = (string)p.Value;
                }
            }
        }

        internal Hashtable AllProperties()
        {
            var all = new Hashtable { { ActorProperties.PlayerName, NickName }, { ActorProperties.UserId, UserId } };
            foreach (KeyValuePair<object, object> p in CustomProperties)
            {
                all[p.Key] = p.Value;
            }
            return all;
        }
    }

    public class LoadBalancingClient : IPhotonPeerListener
    {
        public LoadBalancingPeer loadBalancingPeer;

        public string NameServerHost = "ns.exitgames.com";

        public Action<ClientState> OnStateChangeAction;

        public Action<EventData> OnEventAction;

        public Action<OperationResponse> OnOpResponseAction;

        private ClientState _state = ClientState.PeerCreated;

        public LoadBalancingClient(ConnectionProtocol protocol = ConnectionProtocol.Udp)
        {
            loadBalancingPeer = new LoadBalancingPeer(this, protocol);
            LocalPlayer = new Player(this, -1);
        }

        public string AppId { get; set; }

        public string AppVersion { get; set; }

        public string UserId
        {
            get { return LocalPlayer.UserId; }
            set { LocalPlayer.UserId = value; }
        }

        public string NickName
        {
            get { return LocalPlayer.NickName; }
            set { LocalPlayer.NickName = value; }
        }

        public Player LocalPlayer { get; private set; }

        public Room CurrentRoom { get; private set; }

        public string CloudRegion { get; private set; }

        public string[] AvailableRegions { get; private set; }

        public string[] AvailableRegionsServers { get; private set; }

        public ServerConnection Server { get; private set; }

        public ClientState State
        {
            get { return _state; }
            set
            {
                if (_state != value)
                {
                    _state = value;
                    OnStateChangeAction?.Invoke(value);
                }
            }
        }

        public bool ConnectToNameServer()
        {
            return Connect(null);
        }

        /// <summary>Connects and authenticates for the region; ConnectedToMasterserver follows during dispatch.</summary>
        public bool ConnectToRegionMaster(string region)
        {
            return Connect(region);
        }

        private bool Connect(string region)
        {
            CloudRegion = region;
            Server = ServerConnection.NameServer;
            if (!loadBalancingPeer.Connect(NameServerHost, AppId))
            {
                return false;
            }
            State = ClientState.ConnectingToNameServer;
            return true;
        }

        public void Disconnect()
        {
            if (loadBalancingPeer.IsConnected)
            {
                State = ClientState.Disconnecting;
                loadBalancingPeer.Disconnect();
            }
        }

        public bool OpGetRegions()
        {
            return loadBalancingPeer.SendOperation(OperationCode.GetRegions, new Dictionary<byte, object> { [ParameterCode.AppId] = AppId });
        }

        public bool OpJoinRandomRoom(Hashtable expectedCustomRoomProperties, byte expectedMaxPlayers, MatchmakingMode matchmakingMode)
        {
            var filter = new Hashtable();
            foreach (KeyValuePair<object, object> p in expectedCustomRoomProperties ?? new Hashtable())
            {
                filter[p.Key] = p.Value;
            }
            if (expectedMaxPlayers > 0)
            {
                filter[GamePropertyKey.MaxPlayers] = expectedMaxPlayers;
            }
            return loadBalancingPeer.SendOperation(OperationCode.JoinRandomGame, new Dictionary<byte, object>
            {
                [ParameterCode.GameProperties] = filter,
                [ParameterCode.PlayerProperties] = LocalPlayer.AllProperties()
            });
        }

        public bool OpCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby lobby, string[] expectedUsers = null)
        {
            return loadBalancingPeer.SendOperation(OperationCode.CreateGame, JoinParameters(roomName, roomOptions));
        }

        public bool OpJoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby lobby = null, string[] expectedUsers = null)
        {
            Dictionary<byte, object> parameters = JoinParameters(roomName, roomOptions);
            parameters[ParameterCode.JoinMode] = (byte)1;
            return loadBalancingPeer.SendOperation(OperationCode.JoinGame, parameters);
        }

        private Dictionary<byte, object> JoinParameters(string roomName, RoomOptions options)
        {
            options = options ?? new RoomOptions();
            var properties = new Hashtable
            {
                { GamePropertyKey.MaxPlayers, options.MaxPlayers },
                { GamePropertyKey.IsVisible, options.IsVisible },
                { GamePropertyKey.IsOpen, true }
            };
            foreach (KeyValuePair<object, object> p in options.CustomRoomProperties ?? new Hashtable())
            {
                Merge(properties, p.Key, p.Value);
            }
            return new Dictionary<byte, object>
            {
                [ParameterCode.RoomName] = roomName,
                [ParameterCode.GameProperties] = properties,
                [ParameterCode.PlayerProperties] = LocalPlayer.AllProperties()
            };
        }

        public virtual bool OpRaiseEvent(byte eventCode, object customEventContent, bool sendReliable, RaiseEventOptions raiseEventOptions)
        {
            return loadBalancingPeer.SendOperation(OperationCode.RaiseEvent, new Dictionary<byte, object>
            {
                [ParameterCode.Code] = eventCode,
                [ParameterCode.Data] = customEventContent,
                [ParameterCode.ReceiverGroup] = (byte)(raiseEventOptions ?? RaiseEventOptions.Default).Receivers
            });
        }

        /// <summary>Room properties when actorNr is null, else that player's.</summary>
        internal void SendProperties(Hashtable properties, int? actorNr)
        {
            var parameters = new Dictionary<byte, object> { [ParameterCode.Properties] = properties };
            if (actorNr.HasValue)
            {
                parameters[ParameterCode.ActorNr] = actorNr.Value;
            }
            loadBalancingPeer.SendOperation(OperationCode.SetProperties, parameters);
        }

        internal static void Merge(Hashtable target, object key, object value)
        {
            if (value == null)
            {
                target.Remove(key);
            }
            else
            {
                target[key] = value;
            }
        }

        public virtual void DebugReturn(DebugLevel level, string message)
        {
            if (level <= DebugLevel.WARNING)
            {
                Console.WriteLine("Photon " + level + ": " + message);
            }
        }

        public virtual void OnStatusChanged(StatusCode statusCode)
        {
            if (statusCode == StatusCode.Disconnect)
            {
                State = ClientState.Disconnected;
                return;
            }
            State = ClientState.ConnectedToNameServer;
            if (CloudRegion != null)
            {
                loadBalancingPeer.SendOperation(OperationCode.Authenticate, new Dictionary<byte, object>
                {
                    [ParameterCode.AppId] = AppId,
                    [ParameterCode.AppVersion] = AppVersion,
                    [ParameterCode.Region] = CloudRegion
                });
                State = ClientState.Authenticating;
            }
        }

        public virtual void OnOperationResponse(OperationResponse operationResponse)
        {
            OperationResponse r = operationResponse;
            if (r.ReturnCode != ErrorCode.Ok)
            {
                DebugReturn(DebugLevel.INFO, "Operation " + r.OperationCode + " failed (" + r.ReturnCode + "): " + r.DebugMessage);
            }
            else
            {
                switch (r.OperationCode)
                {
                    case OperationCode.Authenticate:
                        Server = ServerConnection.MasterServer;
                        State = ClientState.ConnectingToMasterserver;
                        State = ClientState.ConnectedToMasterserver;
                        break;
                    case OperationCode.GetRegions:
                        AvailableRegions = (string[])r[ParameterCode.Region];
                        AvailableRegionsServers = (string[])r[ParameterCode.Address];
                        break;
                    case OperationCode.JoinRandomGame:
                    case OperationCode.JoinGame:
                    case OperationCode.CreateGame:
                        Server = ServerConnection.GameServer;
                        State = ClientState.ConnectingToGameserver;
                        State = ClientState.Joining;
                        var room = new Room(this, (string)r[ParameterCode.RoomName]);
                        room.Apply((Hashtable)r[ParameterCode.GameProperties]);
                        LocalPlayer.ID = (int)r[ParameterCode.ActorNr];
                        foreach (KeyValuePair<object, object> p in (Hashtable)r[ParameterCode.PlayerProperties])
                        {
                            Player player = (int)p.Key == LocalPlayer.ID ? LocalPlayer : new Player(this, (int)p.Key);
                            player.Apply((Hashtable)p.Value);
                            room.Players[player.ID] = player;
                        }
                        CurrentRoom = room;
                        State = ClientState.Joined;
                        break;
                }
            }
            OnOpResponseAction?.Invoke(r);
        }

        public virtual void OnEvent(EventData eventData)
        {
            if (CurrentRoom != null)
            {
                switch (eventData.Code)
                {
                    case EventCode.Join:
                        int id = (int)eventData[ParameterCode.ActorNr];
                        if (!CurrentRoom.Players.ContainsKey(id))
                        {
                            var player = new Player(this, id);
                            player.Apply((Hashtable)eventData[ParameterCode.PlayerProperties]);
                            CurrentRoom.Players[id] = player;
                        }
                        break;
                    case EventCode.Leave:
                        CurrentRoom.Players.Remove((int)eventData[ParameterCode.ActorNr]);
                        break;
                    case EventCode.PropertiesChanged:
                        var properties = (Hashtable)eventData[ParameterCode.Properties];
                        int target = (int)eventData[ParameterCode.TargetActorNr];
                        if (target == 0)
                        {
                            CurrentRoom.Apply(properties);
                        }
                        else
                        {
                            CurrentRoom.GetPlayer(target)?.Apply(properties);
                        }
                        break;
                }
            }
            OnEventAction?.Invoke(eventData);
        }
    }
}
