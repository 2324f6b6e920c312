/*
 * Runs dev-mode rooms. Players send only character properties, and the start event carries the
 * player constants and the whole tile map, so the level comes from the sender instead of the room
 * config. Power-up and tile constants still come from the local configs.
 */
using ExitGames.Client.Photon;

namespace SOLVEDEX
{
    public class DevModeLobbyLogic : BaseLobbyLogic
    {
        public DevModeLobbyLogic()
            : base()
        {

        }

        public override Hashtable CreatePlayerCustomProperties()
        {
            return PlayerPropertiesBuilder.Start(AppController)
                .AddCharacterProps()
                .GetResult();
        }

        public override InGameNetLogic HandleStart(EventData eventData)
        {
            byte[] data = (byte[])eventData[ParameterCode.Data];
            InBuffer buffer = new InBuffer(data, 0);
            // The payload order is Int32 time base, then the constants block, then the map, and
            // the Read calls must follow it.
            int timeBase = buffer.ReadInt32();

            var constants = new Player.Constants();
            TileMap map = new TileMap(1, 1);
            constants.Read(buffer);
            map.Read(buffer);

            var powerUpConstants = new PowerUpConstants();
            if (PowerUpsConfig != null)
                powerUpConstants.ParseFromProtobuf(PowerUpsConfig);

            var tileConstants = new TileConstants();
            if (TilesConfig != null)
                tileConstants.ParseFromProtobuf(TilesConfig);

            UnityEngine.Debug.LogFormat("Level included: {0}", map.id);
            return new InGameNetLogic(NetLogic, timeBase, constants, powerUpConstants, tileConstants, map, AppController);
        }

        /// <summary>
        /// This lobby has nothing to refresh or update each frame.
        /// </summary>
        public override void Refresh()
        {

        }

        public override void Update(float dt)
        {

        }
    }
}
