namespace SOLVEDEX{
public class BatCreator : LevelObjectCreatorBase
{
	
	public override BaseObject Create(GameState state, LevelObjectSpawnData spawnRect)
	{
		var bat = new Bat();
		bat.id = state.idCounter++;
		bat.startPos = new Vec2(spawnRect.x + 0.5, spawnRect.y + 0.5);
		bat.Respawn();
		return bat;
	}

}
}
