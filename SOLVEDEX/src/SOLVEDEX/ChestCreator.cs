/*
 * Creates a Chest at the spawn point with a fresh id and the configured coin range, and writes
 * that range after the base creator data.
 */
namespace SOLVEDEX{
public class ChestCreator : LevelObjectCreatorBase
{

	private int minCoinsCount = 15;
	private int maxCoinsCount = 30;

	public override BaseObject Create(GameState state, LevelObjectSpawnData spawnRect)
	{
		return new Chest(state.idCounter++, new Vec2(spawnRect.x, spawnRect.y), minCoinsCount, maxCoinsCount);
	}
	
	public override void Write(OutBuffer data)
	{
		base.Write(data);
		// Minimum first, then maximum, the same order Read consumes them in.
		data.WriteInt32(minCoinsCount);
		data.WriteInt32(maxCoinsCount);
	}

	public override void Read(InBuffer data)
	{
		minCoinsCount = data.ReadInt32();
		maxCoinsCount = data.ReadInt32();
	}
}
}
