/*
 * Creates a ForceWaveGun whose start position is the spawn point, then Respawn places it there.
 */
namespace SOLVEDEX{
public class ForceWaveGunCreator : LevelObjectCreatorBase
{

	public override BaseObject Create(GameState state, LevelObjectSpawnData spawnRect)
	{
		ForceWaveGun gun = new ForceWaveGun();
		gun.startPos = new Vec2(spawnRect.x, spawnRect.y);
		gun.Respawn();
		return gun;
	}

}
}
