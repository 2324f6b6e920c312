/*
 * Builds a BoomerangThrower with the next game-state id, then Respawn moves it to its start
 * position, the spawn point.
 */
namespace SOLVEDEX{
public class BoomerangThrowerCreator : LevelObjectCreatorBase
{

	public override BaseObject Create(GameState state, LevelObjectSpawnData spawnRect)
	{
		var startPos = new Vec2(spawnRect.x, spawnRect.y);
		var thrower = new BoomerangThrower
		{
			id = state.idCounter++,
			startPos = startPos,
		};
		thrower.Respawn();
        return thrower;
	}

}
}
