/*
 * Makes a bat with the next state id and the spawn data's x and y as its start position, then
 * calls Respawn.
 */
namespace SOLVEDEX{
public class BatCreator : LevelObjectCreatorBase
{
	
	public override BaseObject Create(GameState state, LevelObjectSpawnData spawnRect)
	{
		var bat = new Bat();
		bat.id = state.idCounter++;
		bat.startPos = new Vec2(spawnRect.x, spawnRect.y);
		bat.Respawn();
		return bat;
	}

}
}
