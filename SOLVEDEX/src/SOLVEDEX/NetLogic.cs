/*
 * Drives one online session over a Photon LoadBalancing client as a Unity component. Connect
 * creates the client and tags its app version with a config hash. HandleConnectingStateChanged
 * then joins or creates a room, and on joining, HandleConnectionSuccess fills the lobby and
 * subscribes the event dispatcher. Incoming events are routed by code to the lobby, to the in-game
 * logic once a start event has created it, or to match validation and player join/leave handling.
 * Update pumps the peer each frame, smooths server time, ticks whichever of lobby or game logic is
 * active, and flushes outgoing commands.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Caldavel.Core.Extensions;
using ExitGames.Client.Photon;
using ExitGames.Client.Photon.LoadBalancing;
using UnityEngine;
using PBConfig;
using Newtonsoft.Json;
using Client = ExitGames.Client.Photon.LoadBalancing.LoadBalancingClient;
using PhotonPlayer = ExitGames.Client.Photon.LoadBalancing.Player;

namespace SOLVEDEX
{
    public class NetLogic : MonoBehaviour
    {
        public event Action DisconnectedEvent;

        public event Action ConnectedEvent;

        public event Action<NetPlayer> PlayerJoinedEvent;

        public event Action<NetPlayer> PlayerLeftEvent;

        public Client PhotonClient { get; private set; }

        public BaseLobbyLogic LobbyLogic { get; private set; }

        public InGameNetLogic InGameNetLogic { get; private set; }

        public string MatchId { get; private set; }

        /// <summary>
        /// Guards HandleDisconnection so it runs once. Two state handlers can both report
        /// Disconnected, and quitting the application sets it to suppress the teardown.
        /// </summary>
        private bool _disconnected;

        /// <summary>
        /// Locally smoothed estimate of the peer's server clock in milliseconds, advanced by
        /// UpdateServerTime.
        /// </summary>
        private double _smoothServerTime;

        /// <summary>
        /// Seconds since the last flush that reset it; once it reaches 0.5, Update sends even with
        /// nothing queued.
        /// </summary>
        private float _timeSinceLastSendOutgoing;

        private AppController _appController;

        /// <summary>
        /// Stays empty when no config was supplied to Init, in which case Connect appends nothing
        /// but the underscore.
        /// </summary>
        private string _configHash = string.Empty;

        private PlayerConstantsConfig _playerConstantsConfig;

        /// <summary>
        /// Stays -1 until a room has been joined; GetLocalPlayer depends on it being set.
        /// </summary>
        private int _localPlayerId = -1;

        /// <summary>
        /// Makes only the first start event count, even if duplicates arrive.
        /// </summary>
        private bool _startEventRecieved;

        private ExitGames.Client.Photon.LoadBalancing.LoadBalancingPeer _peer;

        /// <summary>
        /// One-shot callback set by SendMatchValidationEvent and cleared once a validation result
        /// is delivered.
        /// </summary>
        private Action<Dictionary<string, object>> _matchValidationCallback;

        public bool IsDevMode => LobbyLogic is DevModeLobbyLogic;

        public bool AreBotsOffered => LobbyLogic.AreBotsOffered;

        public static NetLogic Create(AppController appController)
        {
            GameObject gameObject = new GameObject("NetLogic");
            NetLogic netLogic = gameObject.AddComponent<NetLogic>();
            netLogic.Init(appController);
            return netLogic;
        }

        public void Init(AppController appController)
        {
            _appController = appController;
            IConfig config = appController.Config;
            if (config != null)
            {
                _playerConstantsConfig = config.GetFromDictionary<PlayerConstantsConfig>("default");
                // The hash ends up in the Photon app version, so only clients whose nine config
                // hashes match share a version string.
                _configHash = GetConfigHash(config);
                Debug.Log("NetLogic ConfigHash: " + _configHash);
            }
        }

        public static string GetConfigHash(IConfig appConfig)
        {
            string input = appConfig.GetHash<LevelConfig>() + appConfig.GetHash<PlayerConstantsConfig>() + appConfig.GetHash<GameModeConfig>() + appConfig.GetHash<PowerUpsConfig>() + appConfig.GetHash<TilesConfig>() + appConfig.GetHash<CharacterConfig>() + appConfig.GetHash<CharacterGradeConfig>() + appConfig.GetHash<EquipmentItemConfig>() + appConfig.GetHash<GameCategoryConfig>();
            // An MD5 digest is 16 bytes, rendered as 32 lowercase hex chars; the first 8 chars are
            // the first 4 bytes.
            return GetMd5Hash(input).Substring(0, 8);
        }

        private static string GetMd5Hash(string input)
        {
            MD5 mD = MD5.Create();
            byte[] array = mD.ComputeHash(Encoding.UTF8.GetBytes(input));
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < array.Length; i++)
            {
                stringBuilder.Append(array[i].ToString("x2"));
            }

            return stringBuilder.ToString();
        }

        public bool IsGameStarted()
        {
            return InGameNetLogic != null;
        }

        public bool IsConnected()
        {
            // Both conditions are needed: being joined on the master server (lobby stage) does not
            // count as connected here.
            return PhotonClient.Server == ServerConnection.GameServer && PhotonClient.State == ClientState.Joined;
        }

        public NetPlayer GetLocalPlayer()
        {
            // Valid only after HandleConnectionSuccess has stored the local id and added the
            // players.
            return LobbyLogic.NetPlayers[_localPlayerId];
        }

        public int GetBaseStateTime()
        {
            return (InGameNetLogic == null) ? 0 : InGameNetLogic.StateTime;
        }

        public GameState GetBaseState()
        {
            return (InGameNetLogic == null) ? null : InGameNetLogic.BaseGameState;
        }

        public int GetPing()
        {
            return _peer.RoundTripTime;
        }

        public int GetPingVariance()
        {
            return _peer.RoundTripTimeVariance;
        }

        public void SendPlayerActionEvent(BaseAction action)
        {
            InGameNetLogic.SendPlayerActionEvent(action);
        }

        public bool Connect(RoomOptions roomOptions)
        {
            if (PhotonClient != null)
            {
                // A second call would replace a client whose handlers are still wired, so it is
                // rejected outright.
                throw new Exception("Called connect for a second time on NetClient. You should only call connect once");
            }

            PhotonClient = _appController.PhotonClientFactory.CreateDefaultClient();
            PhotonClient.AppVersion = PhotonClient.AppVersion + "_" + _configHash;
            PhotonClient.UserId = _appController.AccountManager.LocalUser.Uid;
            PhotonClient.NickName = _appController.AccountManager.LocalUser.FirstName;
            // Subscribed before ConnectToRegionMaster so every state transition of this connection
            // reaches the room-joining logic.
            PhotonClient.OnStateChangeAction += delegate (ClientState clientState)
            {
                HandleConnectingStateChanged(roomOptions, clientState);
            };
            _peer = PhotonClient.loadBalancingPeer;
            PhotonPlayer localPlayer = PhotonClient.LocalPlayer;
            LobbyLogic = BaseLobbyLogic.Create(_appController, this, roomOptions);
            // Custom properties are set on the local player before connecting, so they travel with
            // the join.
            ExitGames.Client.Photon.Hashtable hashtable = LobbyLogic.CreatePlayerCustomProperties();
            localPlayer.SetCustomProperties(hashtable);
            Debug.Log($"Trying to connect to region: {roomOptions.region}");
            return PhotonClient.ConnectToRegionMaster(roomOptions.region.GetToken());
        }

        public void Disconnect(string cause)
        {
            if (PhotonClient != null)
            {
                if (!string.IsNullOrEmpty(cause))
                {
                    Debug.LogFormat("<color=red>Disconnect call: {0}</color>", cause);
                }
                PhotonClient.Disconnect();
            }
        }

        public void SendMatchValidationEvent(Action<Dictionary<string, object>> callback)
        {
            if (PhotonClient == null)
            {
                return;
            }

            _matchValidationCallback = callback;
            byte[] endMatchValidationData = GameStateSerializer.GetEndMatchValidationData(GetBaseState());
            PhotonClient.OpRaiseEvent(3, endMatchValidationData, sendReliable: true, ExitGames.Client.Photon.LoadBalancing.RaiseEventOptions.Default);
        }

        private void OnDestroy()
        {
            Disconnect("net logic destroy");
        }

        private void OnApplicationQuit()
        {
            _disconnected = true;
        }

        private void HandleConnectingStateChanged(RoomOptions roomOpt, ClientState clientState)
        {
            Debug.Log("Connecting state changed: " + clientState.ToString());
            switch (clientState)
            {
                case ClientState.ConnectedToMasterserver:
                    Debug.Log($"Joining room: {roomOpt.name}");
                    GameCategory selectedRoomCategory = _appController.LevelManager.GetSelectedRoomCategory();
                    // An empty room name means matchmaking: try a random matching room first, and
                    // create one only if that fails.
                    if (string.IsNullOrEmpty(roomOpt.name))
                    {
                        Action<ExitGames.Client.Photon.OperationResponse> responseAction = null;
                        responseAction = delegate (ExitGames.Client.Photon.OperationResponse r)
                        {
                            if (!r.DebugMessage.IsNullOrEmpty())
                            {
                                Debug.Log("<color=red>ResponseAction: </color>" + r.DebugMessage);
                            }
                            // On a failed response with code 225, the handler creates a room from
                            // the same options and then unsubscribes itself, so this fallback
                            // happens at most once.
                            if (r.OperationCode == 225 && r.ReturnCode != 0)
                            {
                                PhotonClient.OpCreateRoom(null, roomOpt.MakePhotonRoomOptions(selectedRoomCategory), null, null);
                                PhotonClient.OnOpResponseAction -= responseAction;
                            }
                        };
                        PhotonClient.OpJoinRandomRoom(roomOpt.MakeFilter(), 0, MatchmakingMode.FillRoom);
                        PhotonClient.OnOpResponseAction += responseAction;
                    }
                    else
                    {
                        Action<ExitGames.Client.Photon.OperationResponse> responseAction2 = null;
                        // A named room is joined or created in one request, so this handler only
                        // logs diagnostics.
                        responseAction2 = delegate (ExitGames.Client.Photon.OperationResponse r)
                        {
                            if (!r.DebugMessage.IsNullOrEmpty())
                            {
                                Debug.LogError("ResponseAction: " + r.DebugMessage);
                            }
                        };
                        PhotonClient.OnOpResponseAction += responseAction2;
                        PhotonClient.OpJoinOrCreateRoom(roomOpt.name, roomOpt.MakePhotonRoomOptions(selectedRoomCategory));
                    }
                    break;
                case ClientState.Joined:
                    HandleConnectionSuccess();
                    break;
                case ClientState.Disconnected:
                    HandleDisconnection();
                    break;
            }
        }

        private void HandleConnectionSuccess()
        {
            Room currentRoom = PhotonClient.CurrentRoom;
            string text = currentRoom.CustomProperties.Get("rm", (string)null);
            if (text != null)
            {
                _appController.LevelManager.SetSelectedRoomConfig(text);
            }
            // Every player already in the room, the local one included, is added here; this is why
            // HandlePlayerJoinEvent skips the local id.
            _localPlayerId = PhotonClient.LocalPlayer.ID;
            foreach (PhotonPlayer value in currentRoom.Players.Values)
            {
                LobbyLogic.AddPlayer(value);
            }
            LobbyLogic.Refresh();
            // From here on, disconnects are also seen by this handler. HandleDisconnection's flag
            // keeps the doubled notification from acting twice.
            PhotonClient.OnStateChangeAction += HandleConnectedStateChanged;
            PhotonClient.OnEventAction += HandleEventReceived;
            if (this.ConnectedEvent != null)
            {
                this.ConnectedEvent();
            }
            MatchId = currentRoom.Name;
            Debug.LogFormat("Connection success, {0} players added from Photon", currentRoom.Players.Values.Count);
        }

        private void HandleDisconnection()
        {
            if (!_disconnected)
            {
                _disconnected = true;
                if (this.DisconnectedEvent != null)
                {
                    this.DisconnectedEvent();
                }
                // Destroying the object triggers OnDestroy, which calls Disconnect on the
                // already-disconnected client.
                if ((bool)base.gameObject)
                {
                    UnityEngine.Object.Destroy(base.gameObject);
                }
            }
        }

        private void HandleConnectedStateChanged(ClientState clientState)
        {
            Debug.Log("StateChanged: " + clientState.ToString());
            switch (clientState)
            {
                case ClientState.Disconnected:
                    HandleDisconnection();
                    break;
            }
        }

        /// <summary>
        /// Codes 0–4 are this game's own events: player action, start, checksum, and validation
        /// result. Code 3 is only sent, by SendMatchValidationEvent. Action and checksum events are
        /// dropped until a start event has created InGameNetLogic.
        /// </summary>
        private void HandleEventReceived(ExitGames.Client.Photon.EventData eventData)
        {
            switch (eventData.Code)
            {
                case 1:
                    HandleStartGameEvent(eventData);
                    break;
                case 0:
                    if (InGameNetLogic != null)
                    {
                        InGameNetLogic.HandlePlayerActionEvent(eventData);
                    }
                    break;
                case 2:
                    if (InGameNetLogic != null)
                    {
                        InGameNetLogic.HandleChecksumEvent(eventData);
                    }
                    break;
                case 4:
                    ProcessMatchValidationComplete(eventData);
                    break;
                case 255:
                    HandlePlayerJoinEvent(eventData);
                    break;
                case 254:
                    HandlePlayerLeaveEvent(eventData);
                    break;
                case 98:
                    Debug.LogWarning("WARNING " + eventData.ToText());
                    break;
                case 97:
                    Debug.LogError("ERROR " + eventData.ToText());
                    break;
                default:
                    Debug.Log("UNHANDLED " + eventData.ToText());
                    break;
            }
        }

        private void ProcessMatchValidationComplete(ExitGames.Client.Photon.EventData eventData)
        {
            // The result arrives as a JSON string under parameter key 0. An empty payload, or one
            // with no pending callback, is ignored and leaves any callback in place.
            string text = eventData.Parameters.Get((byte)0, null) as string;
            if (!string.IsNullOrEmpty(text) && _matchValidationCallback != null)
            {
                Dictionary<string, object> arg = JsonConvert.DeserializeObject<Dictionary<string, object>>(text);
                _matchValidationCallback.SafeInvoke(arg);
                _matchValidationCallback = null;
            }
        }

        private void HandlePlayerJoinEvent(ExitGames.Client.Photon.EventData eventData)
        {
            // Parameter 254 holds the actor number of the joining or leaving player.
            int num = (int)eventData[254];
            if (PhotonClient.LocalPlayer.ID != num)
            {
                PhotonPlayer player = PhotonClient.CurrentRoom.GetPlayer(num);
                NetPlayer netPlayer = LobbyLogic.AddPlayer(player);
                LobbyLogic.Refresh();
                DispatchPlayerJoinedEvent(netPlayer);
                Debug.Log($"Player {num} joined the room.");
            }
        }

        public void DispatchPlayerJoinedEvent(NetPlayer player)
        {
            if (this.PlayerJoinedEvent != null)
            {
                this.PlayerJoinedEvent(player);
            }
        }

        private void HandlePlayerLeaveEvent(ExitGames.Client.Photon.EventData eventData)
        {
            int num = (int)eventData[254];
            // Unknown ids are ignored, so a duplicate leave does not raise PlayerLeftEvent twice
            // for a player already removed in the lobby.
            if (!LobbyLogic.NetPlayers.TryGetValue(num, out NetPlayer value))
            {
                return;
            }
            if (!IsGameStarted())
            {
                LobbyLogic.NetPlayers.Remove(num);
                LobbyLogic.Refresh();
            }
            else
            {
                InGameNetLogic.AddPlayerDisconnectAction(value.id);
                value.disconnected = true;
            }
            if (this.PlayerLeftEvent != null)
            {
                this.PlayerLeftEvent(value);
            }
            Debug.Log($"Player {num} left the room.");
        }

        public void SendStartGameEvent(int startTime, int levelIndex, string roomId)
        {
            OutBuffer outBuffer = new OutBuffer(32);
            // Payload layout read by the receiver: 4-byte start time, 1 byte of level index (the
            // cast keeps only the low 8 bits), then the length-prefixed room id.
            outBuffer.WriteInt32(startTime);
            outBuffer.WriteByte((byte)levelIndex);
            outBuffer.WriteString(roomId);
            ExitGames.Client.Photon.LoadBalancing.RaiseEventOptions raiseEventOptions = new ExitGames.Client.Photon.LoadBalancing.RaiseEventOptions();
            // Receivers include the sender, so the host also starts through HandleStartGameEvent
            // like everyone else.
            raiseEventOptions.Receivers = ReceiverGroup.All;
            PhotonClient.OpRaiseEvent(1, outBuffer.CopyWrittenBytes(), sendReliable: true, raiseEventOptions);
            // Closing the room stops further joins once the match is launched.
            PhotonClient.CurrentRoom.IsOpen = false;
            Debug.LogFormat("Start game event sent to the server at {0}! Map not included.", ServerTime());
        }

        private void SendStartDevModeGameEvent(int startTime, Player.Constants constants, TileMap tilemap)
        {
            if (!IsDevMode)
            {
                Debug.LogErrorFormat("Trying to start dev mode game in not dev mode lobby");
                return;
            }
            OutBuffer outBuffer = new OutBuffer(32);
            outBuffer.WriteInt32(startTime);
            // Same event code 1 as a normal start, but the payload after the start time carries
            // the constants and tile map instead of a level index.
            constants.Write(outBuffer);
            tilemap.Write(outBuffer);
            ExitGames.Client.Photon.LoadBalancing.RaiseEventOptions raiseEventOptions = new ExitGames.Client.Photon.LoadBalancing.RaiseEventOptions();
            raiseEventOptions.Receivers = ReceiverGroup.All;
            PhotonClient.OpRaiseEvent(1, outBuffer.CopyWrittenBytes(), sendReliable: true, raiseEventOptions);
            PhotonClient.CurrentRoom.IsOpen = false;
            Debug.LogFormat("Start dev game event sent to the server at {0}! Map included.", ServerTime());
        }

        private void HandleStartGameEvent(ExitGames.Client.Photon.EventData eventData)
        {
            if (!_startEventRecieved)
            {
                _startEventRecieved = true;
                Debug.LogFormat("Start game event recieved at {0}", ServerTime());
                // The lobby is prepared first because HandleStart builds the in-game logic from it
                // and from the event payload.
                LobbyLogic.PrepareForStart();
                InGameNetLogic = LobbyLogic.HandleStart(eventData);
                _appController.NetGameManager.StartOnlineMatch();
                _appController.PopupManager.CloseAllPopups();
                Debug.LogFormat("Game started at {0}!", ServerTime());
            }
        }

        public int ServerTime()
        {
            return (int)_smoothServerTime;
        }

        private void UpdateServerTime()
        {
            // Advances by frame time, then pulls toward the peer's clock. With a gap over one
            // second in either direction it snaps; otherwise it closes 2% of the gap. For example,
            // smooth 10000 against server 10100 becomes 10002.
            _smoothServerTime += Time.deltaTime * 1000f;
            double num = _peer.ServerTimeInMilliSeconds - _smoothServerTime;
            if (num > 1000.0 || num < -1000.0)
            {
                _smoothServerTime = _peer.ServerTimeInMilliSeconds;
            }
            else
            {
                _smoothServerTime += num * 0.02;
            }
        }

        public void StartGame()
        {
            string roomId = _appController.LevelManager.SelectedRoomConfig.Uid;
            int selectedRoomRandomLevelIndex = _appController.LevelManager.GetSelectedRoomRandomLevelIndex();
            SendStartGameEvent(ServerTime(), selectedRoomRandomLevelIndex, roomId);
        }

        public void StartDevModeGame(string config, string level, GameMode mode)
        {
            // Does nothing when not joined on the game server. With no config string and no player
            // constants config, the constants keep their defaults.
            if (IsConnected())
            {
                Player.Constants constants = new Player.Constants();
                if (!string.IsNullOrEmpty(config))
                {
                    constants.Parse(config);
                }
                else if (_playerConstantsConfig != null)
                {
                    constants.ParseFromProtobuf(_playerConstantsConfig);
                }
                TileMap tileMap = null;
                if (!string.IsNullOrEmpty(level))
                {
                    tileMap = TileMap.Parse(level, mode);
                }
                if (tileMap == null)
                {
                    throw new Exception("Map is null");
                }
                SendStartDevModeGameEvent(ServerTime(), constants, tileMap);
            }
        }

        public void StartOfflineGame(List<NetPlayer> bots)
        {
            // Subscribers are dropped before disconnecting so this deliberate disconnect is not
            // reported as a lost connection.
            DisconnectedEvent = null;
            Disconnect("offline game start");
            OfflineGameScreenParams arg = new OfflineGameScreenParams(bots);
            _appController.ScreensManager.ShowScreen(arg);
        }

        private void Update()
        {
            UpdateServerTime();
            // Drains every queued incoming message this frame, which is when state changes,
            // responses and events are delivered.
            while (_peer.DispatchIncomingCommands())
            {
            }
            float unscaledDeltaTime = Time.unscaledDeltaTime;
            if (IsConnected())
            {
                if (!IsGameStarted())
                {
                    LobbyLogic.Update(unscaledDeltaTime);
                }
                else
                {
                    InGameNetLogic.Update(unscaledDeltaTime);
                }
            }
            _timeSinceLastSendOutgoing += unscaledDeltaTime;
            // When commands are queued or the 0.5 s interval has passed, a send is made. A second
            // send follows if commands remain or the interval has passed, and only that second
            // send resets the timer.
            if (_peer.QueuedOutgoingCommands > 0 || _timeSinceLastSendOutgoing >= 0.5f)
            {
                _peer.SendOutgoingCommands();
                if (_peer.QueuedOutgoingCommands > 0 || _timeSinceLastSendOutgoing >= 0.5f)
                {
                    _peer.SendOutgoingCommands();
                    _timeSinceLastSendOutgoing = 0f;
                }
            }
            if (Input.GetKey(KeyCode.L))
            {
                InGameNetLogic.FOOOOOOOO = 1;
            }
        }
    }
}
