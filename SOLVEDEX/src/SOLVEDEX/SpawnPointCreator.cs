namespace SOLVEDEX
{
    // Adds a spawn point (team -1: everybody) instead of an object.
    public class SpawnPointCreator : LevelObjectCreatorBase
    {
        private sbyte team = -1;

        public override BaseObject Create(GameState state, LevelObjectSpawnData spawnRect)
        {
            state.SpawnManager.AddSpawnPoint(new Vec2(spawnRect.x, spawnRect.y), team);
            return null;
        }

        public override void Write(OutBuffer data)
        {
            base.Write(data);
            data.WriteSByte(team);
        }

        public override void Read(InBuffer data)
        {
            team = data.ReadInt8();
        }
    }
}
