namespace SOLVEDEX
{
    public class RopeCreator : LevelObjectCreatorBase
    {
        public override BaseObject Create(GameState state, LevelObjectSpawnData spawnRect)
        {
            var rope = new Rope(state.idCounter++, new Vec2(spawnRect.x, spawnRect.y));
            rope.Respawn();
            return rope;
        }
    }
}
