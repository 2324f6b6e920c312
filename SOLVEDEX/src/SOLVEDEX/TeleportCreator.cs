namespace SOLVEDEX
{
    // Teleports of one group send players to each other.
    public class TeleportCreator : LevelObjectCreatorBase
    {
        private byte group;

        public int Group => group;

        public override BaseObject Create(GameState state, LevelObjectSpawnData spawnRect)
        {
            return new Teleport(state.idCounter++, new Vec2(spawnRect.x, spawnRect.y), group);
        }

        public override void Write(OutBuffer data)
        {
            base.Write(data);
            data.WriteByte(group);
        }

        public override void Read(InBuffer data)
        {
            group = data.ReadUInt8();
        }
    }
}
