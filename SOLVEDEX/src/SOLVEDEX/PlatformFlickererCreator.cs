namespace SOLVEDEX
{
    // Tiles of the object's rectangle that come and go every period frames.
    public class PlatformFlickererCreator : LevelObjectCreatorBase
    {
        private double period = 120;
        private byte tileToSet = 1;

        public override BaseObject Create(GameState state, LevelObjectSpawnData spawnRect)
        {
            // the flickerer takes the centre of its bottom-left cell
            var bottomLeft = new Vec2(spawnRect.x - spawnRect.width / 2 + 0.5, spawnRect.y - spawnRect.height / 2 + 0.5);
            return new PlatformFlickerer(state.tilemap, bottomLeft, period, tileToSet, (int) spawnRect.width, (int) spawnRect.height);
        }

        public override void Write(OutBuffer data)
        {
            base.Write(data);
            data.WriteDouble(period);
            data.WriteByte(tileToSet);
        }

        public override void Read(InBuffer data)
        {
            period = data.ReadDouble();
            tileToSet = data.ReadUInt8();
        }
    }
}
