/*
 * Toggles a rectangular block of tiles in the tilemap on a fixed period. Each time the countdown
 * runs out, SwitchTile writes tileToSet over the width by height block at the object's position
 * and keeps the first tile it read, so the next switch writes that value back and the block
 * alternates between two tile values.
 */
using System.Collections.Generic;

namespace SOLVEDEX
{
    public class PlatformFlickerer : BaseObject, IPrediction<PlatformFlickerer>, ITilemapChanger
    {
        double flickeringPeriod;
        double timer = 0;
        byte tileToSet;
        int width, height;

        List<IVec2> originalTiles = new List<IVec2>();

        public PlatformFlickerer()
        {
        }

        public PlatformFlickerer(TileMap tileMap, Vec2 pos, double flickeringPeriod, byte tileToSet, int width, int height)
        {
            this.pos = pos;
            this.flickeringPeriod = flickeringPeriod;
            // The countdown starts full, so the first switch happens one full period after
            // creation.
            timer = flickeringPeriod;
            this.tileToSet = tileToSet;
            this.width = width;
            this.height = height;
        }

        public override void Update(GameState state, double dt)
        {
            timer -= dt;
            if (timer < 0)
            {
                SwitchTile(state);
                timer = flickeringPeriod;
            }
        }

        void SwitchTile(GameState state)
        {
            // Position is shifted by half a unit and divided by tile size to get tile indices; the
            // block then extends width tiles from tilePosX and height tiles from tilePosY.
            int tilePosX = (int)((pos.x - 0.5) / state.tilemap.TileWidth);
            int tilePosY = (int)((pos.y - 0.5) / state.tilemap.TileHeight);

            int prevTileNumber = -1;
            for (int x = tilePosX; x < tilePosX + width; x++)
            {
                for (int y = tilePosY; y < tilePosY + height; y++)
                {
                    byte t = state.tilemap.GetTile(x, y);
                    state.tilemap.SetTile(x, y, tileToSet, state);

                    // Only the first tile read, at (tilePosX, tilePosY), is remembered; the other
                    // overwritten tiles are not. Example: tileToSet 0 over tiles of 5 writes 0 and
                    // stores 5, and the next switch writes 5 back and stores 0.
                    if (prevTileNumber == -1)
                    {
                        prevTileNumber = t;
                    }
                }
            }

            tileToSet = (byte)prevTileNumber;
        }


        #region IPrediction IMPLEMENTATION
        private PredictionData<PlatformFlickerer> prediction;

        public PlatformFlickerer GetPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public override BaseObject GetObjectPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public void CopyForPrediction(PlatformFlickerer src)
        {
            destroy           = src.destroy;
            pos               = src.pos;
            flickeringPeriod  = src.flickeringPeriod;
            timer             = src.timer;
            originalTiles.CopyValuesForPrediction(src.originalTiles);
            tileToSet         = src.tileToSet;
            width             = src.width;
            height            = src.height;
        }
        #endregion
    }
}
