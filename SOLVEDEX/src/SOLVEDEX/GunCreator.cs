/*
 * Creates a Gun with its start position at the spawn point; Respawn then moves it there.
 */
namespace SOLVEDEX{
public class GunCreator : LevelObjectCreatorBase
{

	public override BaseObject Create(GameState state, LevelObjectSpawnData spawnRect)
	{
		var gun = new Gun
		{
			startPos = new Vec2(spawnRect.x, spawnRect.y),
		};
		gun.Respawn();
		return gun;
	}

}
}
