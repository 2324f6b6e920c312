namespace SOLVEDEX
{
    public class SpringCreator : LevelObjectCreatorBase
    {
        private Spring.SpringDir dir = Spring.SpringDir.Up;

        public override BaseObject Create(GameState state, LevelObjectSpawnData spawnRect)
        {
            return new Spring(state.idCounter++, new Vec2(spawnRect.x, spawnRect.y), dir);
        }

        public override void Write(OutBuffer data)
        {
            base.Write(data);
            data.WriteByte((byte) dir);
        }

        public override void Read(InBuffer data)
        {
            dir = (Spring.SpringDir) data.ReadUInt8();
        }
    }
}
