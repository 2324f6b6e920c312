/*
 * Holds tile speed and timing tuning values with defaults, all of which ParseFromProtobuf replaces
 * from a TilesConfig message.
 */
using PBConfig;

namespace SOLVEDEX
{
    public class TileConstants
    {
        public double hotTileSpeed = 0.35;

        public double cloudTileSpeed = 0.33;
        public double cloudTileRespawnTime = 3;
        public double cloudTileAppearingTime = 1;

        public double breakableTileBreakingTime = 3;
        public double breakableTileRespawnTime = 6;
        public double breakableTileAppearingTime = 1;

        /// <summary>
        /// Every field is overwritten with the message's value, so none of the defaults above
        /// survive the call.
        /// </summary>
        public void ParseFromProtobuf(TilesConfig tilesConfig)
        {
            hotTileSpeed = tilesConfig.HotTileSpeed;
            cloudTileSpeed = tilesConfig.CloudTileSpeed;
            cloudTileRespawnTime = tilesConfig.CloudTileRespawnTime;
            cloudTileAppearingTime = tilesConfig.CloudTileAppearingTime;
            breakableTileBreakingTime = tilesConfig.BreakableTileBreakingTime;
            breakableTileRespawnTime = tilesConfig.BreakableTileRespawnTime;
            breakableTileAppearingTime = tilesConfig.BreakableTileAppearingTime;
        }

    }
}
