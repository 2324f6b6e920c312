/*
 * Holds the shared lobby state and the start-of-match step for the three lobby kinds. Create picks
 * the subclass from the room options and calls Init, which keeps the app and network objects and
 * loads the selected mode, category and default configs. Players join through AddPlayer into
 * NetPlayers, keyed by their Photon ID. When the start event arrives, HandleStart decodes it,
 * loads the level and builds the InGameNetLogic that runs the match.
 */
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using ExitGames.Client.Photon.LoadBalancing;
using PBConfig;

namespace SOLVEDEX
{

    public abstract class BaseLobbyLogic
    {
        protected AppController AppController;
        protected NetLogic NetLogic;

        protected GameMode GameMode;
        protected GameCategory GameCategory;

        protected PlayerConstantsConfig PlayerConstantsConfig;
        protected PowerUpsConfig PowerUpsConfig;
        protected TilesConfig TilesConfig;
        protected GameCategoryConfig GameCategoryConfig;
        protected GameModeConfig GameModeConfig;

        protected BaseLobbyLogic()
        {
            // NetPlayers starts empty and grows through AddPlayer.
            NetPlayers = new Dictionary<int, NetPlayer>();
        }

        public Dictionary<int, NetPlayer> NetPlayers { get; private set; }
        public virtual List<NetPlayer> LobbyActors
        {
            get
            {
                // Builds a new list on each call, so callers get a snapshot that later joins do
                // not change.
                return NetPlayers.Values.ToList();
            }
        }

        public virtual int TimerValue
        {
            get
            {
                // Returns -1 by default; subclasses override it.
                return -1;
            }
        }

        public bool ManualStart
        {
            get
            {
                // True for the friends and dev-mode lobbies, the two kinds that Create does not
                // build as OnlineLobbyLogic.
                return this is FriendsLobbyLogic || this is DevModeLobbyLogic;
            }
        }

        public bool AreBotsOffered { get; protected set; }

        public static BaseLobbyLogic Create(AppController appController, NetLogic netLogic, RoomOptions roomOptions)
        {
            BaseLobbyLogic result;
            // withFriends is tested first, so a room with both flags set gets a friends lobby.
            if (roomOptions.withFriends)
            {
                result = new FriendsLobbyLogic();
            }
            else if (roomOptions.devMode)
            {
                result = new DevModeLobbyLogic();
            }
            else
            {
                result = new OnlineLobbyLogic();
            }

            // Init runs after construction, so the virtual call reaches the subclass's version on
            // a fully built object.
            result.Init(appController, netLogic);
            return result;
        }

        protected virtual void Init(AppController appController, NetLogic netLogic)
        {
            this.AppController = appController;
            this.NetLogic = netLogic;

            GameMode = appController.LevelManager.GetSelectedRoomMode();
            GameCategory = appController.LevelManager.GetSelectedRoomCategory();

            // Each config is the entry named default; HandleStart checks each one for null and
            // keeps freshly constructed constants when it is missing.
            PlayerConstantsConfig = appController.Config.GetFromDictionary<PBConfig.PlayerConstantsConfig>("default");
            PowerUpsConfig = appController.Config.GetFromDictionary<PBConfig.PowerUpsConfig>("default");
            TilesConfig = appController.Config.GetFromDictionary<PBConfig.TilesConfig>("default");
            GameCategoryConfig = appController.Config.GetFromDictionary<PBConfig.GameCategoryConfig>("default");
            GameModeConfig = appController.Config.GetFromDictionary<PBConfig.GameModeConfig>("default");
        }

        public NetPlayer AddPlayer(ExitGames.Client.Photon.LoadBalancing.Player photonPlayer)
        {
            var player = NetHelper.ToNetPlayer(photonPlayer);
            // Dictionary.Add throws if the same Photon ID is added twice.
            NetPlayers.Add(photonPlayer.ID, player);

            return player;
        }

        public abstract ExitGames.Client.Photon.Hashtable CreatePlayerCustomProperties();

        public virtual void PrepareForStart()
        {
            // Clears the local player's equippable items before the match; the friends lobby
            // overrides this to keep them.
            var p = AppController.PlayerGameManager.GetPlayerGame();
            p.ClearEquippableItems();
        }

        public virtual InGameNetLogic HandleStart(EventData eventData)
        {
            // The start payload is an Int32 time base, then one byte used as an index into the
            // room's Levels, then the room uid string; the reads must stay in this order.
            byte[] data = (byte[])eventData[ParameterCode.Data];
            InBuffer buffer = new InBuffer(data, 0);
            int timeBase = buffer.ReadInt32();

            var gameMode = buffer.ReadUInt8();
            var roomuuid = buffer.ReadString();

            var constants = new Player.Constants();
            if (PlayerConstantsConfig != null)
                constants.ParseFromProtobuf(PlayerConstantsConfig);

            var powerUpConstants = new PowerUpConstants();
            if (PowerUpsConfig != null)
                powerUpConstants.ParseFromProtobuf(PowerUpsConfig);

            var tileConstants = new TileConstants();
            if (TilesConfig != null)
                tileConstants.ParseFromProtobuf(TilesConfig);

            var roomConfig = AppController.ArenaRoomManager.GetRoomByUid(roomuuid);
            // An index past the end of Levels throws here.
            var levelId = roomConfig.Levels[gameMode];
            var tileMap = AppController.LevelManager.LoadOnlineLevel(levelId);
            UnityEngine.Debug.LogFormat("Level loaded for id = {0} at {1}", levelId, NetLogic.ServerTime());

            return new InGameNetLogic(NetLogic, timeBase, constants, powerUpConstants, tileConstants, tileMap, AppController);
        }

        public abstract void Refresh();
        public abstract void Update(float dt);
    }
}
