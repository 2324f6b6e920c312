namespace SOLVEDEX
{
    public class RacketCreator : LevelObjectCreatorBase
    {
        public override BaseObject Create(GameState state, LevelObjectSpawnData spawnRect)
        {
            var racket = new Racket
            {
                id = state.idCounter++,
                startPos = new Vec2(spawnRect.x, spawnRect.y)
            };
            racket.Respawn();
            return racket;
        }
    }
}
