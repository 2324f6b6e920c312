namespace SOLVEDEX
{
    public class PushGrenadeThrowerCreator : LevelObjectCreatorBase
    {
        public override BaseObject Create(GameState state, LevelObjectSpawnData spawnRect)
        {
            var thrower = new PushGrenadeThrower
            {
                id = state.idCounter++,
                startPos = new Vec2(spawnRect.x, spawnRect.y)
            };
            thrower.Respawn();
            return thrower;
        }
    }
}
