/*
 * Creates a CollectableItem of the configured type at the spawn point and serializes that type
 * after the base creator data.
 */
namespace SOLVEDEX{
public class CollectableItemCreator : LevelObjectCreatorBase
{
	//type is not readonly for deserialization
	private CollectableType collectableType; 

	public override BaseObject Create(GameState state, LevelObjectSpawnData spawnRect)
	{
		var collectableItem = new CollectableItem
		{
			pos = new Vec2(spawnRect.x, spawnRect.y),
			type = collectableType
		};

		return collectableItem;
	}
	
	public override void Write(OutBuffer data)
	{
		base.Write(data);
		// Stored as one byte, so only enum values 0 to 255 survive; Read casts the byte back.
		data.WriteByte((byte) collectableType);
	}
	public override void Read(InBuffer data)
	{
		collectableType = (CollectableType) data.ReadUInt8();
	}
}
}
