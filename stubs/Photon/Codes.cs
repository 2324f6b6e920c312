// Stand-in for the Photon LoadBalancing client's codes and enums (Photon .NET client library, not on NuGet):
// parameter, operation, event, property and error codes shared by the client stand-in and the relay,
// and the enums the game names (client states, servers, receivers, region codes).
namespace ExitGames.Client.Photon
{
    public static class ParameterCode
    {
        public const byte RoomName = 255;
        public const byte ActorNr = 254;
        public const byte Sender = 254;
        public const byte TargetActorNr = 253;
        public const byte ActorList = 252;
        public const byte Properties = 251;
        public const byte PlayerProperties = 249;
        public const byte GameProperties = 248;
        public const byte ReceiverGroup = 246;
        public const byte Data = 245;
        public const byte Code = 244;
        public const byte AppId = 224;
        public const byte AppVersion = 220;
        public const byte JoinMode = 215;
        public const byte Region = 210;
        public const byte Address = 230;
    }

    public enum ConnectionProtocol : byte { Udp, Tcp }

    public enum StatusCode { Connect = 1024, Disconnect = 1025 }

    public enum DebugLevel : byte { OFF, ERROR, WARNING, INFO, ALL }
}

namespace ExitGames.Client.Photon.LoadBalancing
{
    public static class OperationCode
    {
        public const byte Authenticate = 230;
        public const byte GetRegions = 220;
        public const byte JoinRandomGame = 225;
        public const byte JoinGame = 226;
        public const byte CreateGame = 227;
        public const byte SetProperties = 252;
        public const byte RaiseEvent = 253;
    }

    public static class EventCode
    {
        public const byte Join = 255;
        public const byte Leave = 254;
        public const byte PropertiesChanged = 253;
    }

    public static class GamePropertyKey
    {
        public const byte MaxPlayers = 255;
        public const byte IsVisible = 254;
        public const byte IsOpen = 253;
    }

    public static class ActorProperties
    {
        public const byte PlayerName = 255;
        public const byte UserId = 253;
    }

    public static class ErrorCode
    {
        public const short Ok = 0;
        public const short NoRandomMatchFound = 32760;
        public const short GameDoesNotExist = 32758;
        public const short GameClosed = 32764;
        public const short GameFull = 32765;
        public const short GameIdAlreadyExists = 32766;
    }

    public enum ClientState
    {
        PeerCreated,
        ConnectingToNameServer,
        ConnectedToNameServer,
        Authenticating,
        ConnectingToMasterserver,
        ConnectedToMasterserver,
        ConnectingToGameserver,
        Joining,
        Joined,
        Disconnecting,
        Disconnected
    }

    public enum ServerConnection { MasterServer, GameServer, NameServer }

    public enum ReceiverGroup : byte { Others, All, MasterClient }

    public enum MatchmakingMode : byte { FillRoom, SerialMatching, RandomMatching }
}

// Region codes as the game names them (lower-case tokens, parsed by name in Region.Parse).
public enum CloudRegionCode { eu, us, usw, cae, asia, jp, sa, cn, none }

[System.Flags]
public enum CloudRegionFlag { eu = 1, us = 2, usw = 4, cae = 8, asia = 16, jp = 32, sa = 64, cn = 128 }
