/*
 * Builds jumping-lava spawners for a level. Create turns the stored period and velocity settings
 * into a spawner that carries a hazard prototype. Write and Read persist those four settings after
 * the creator's type id byte.
 */
namespace SOLVEDEX
{
    public class JumpingLavaSpawnerCreator : LevelObjectCreatorBase
    {
        private double startVelocityX;
        private double startVelocityY;
        private double spawnPeriodBase = 300d;
        private double spawnPeriodRandom = 60d;

        public JumpingLavaSpawnerCreator()
        {
        }

        public override BaseObject Create(GameState state, LevelObjectSpawnData spawnRect)
        {
            // The period is spawnPeriodBase plus whatever state.rng.MaxD returns for
            // spawnPeriodRandom, so with the defaults it is 300 plus that random part.
            var spawner = new JumpingLavaSpawner(new Vec2(spawnRect.x, spawnRect.y), state.rng.MaxD(spawnPeriodRandom) + spawnPeriodBase);
            spawner.prototype = new JumpingLavaHazard(spawner.pos, new Vec2(startVelocityX, startVelocityY));
            return spawner;
        }

        public override void Write(OutBuffer data)
        {
            base.Write(data);
            data.WriteDouble(spawnPeriodBase);
            data.WriteDouble(spawnPeriodRandom);
            data.WriteDouble(startVelocityX);
            data.WriteDouble(startVelocityY);
        }

        public override void Read(InBuffer data)
        {
            // These fields are read in the same order Write emits them; the type id byte written
            // by base.Write is not read here.
            spawnPeriodBase = data.ReadDouble();
            spawnPeriodRandom = data.ReadDouble();
            startVelocityX = data.ReadDouble();
            startVelocityY = data.ReadDouble();
        }
    }
}
