/*
 * Creates a DiagonalSpring with a fresh id, launch velocity and group, and writes those settings
 * after the base data in the order Read consumes them.
 */
namespace SOLVEDEX{
using System;

[Serializable]
public class DiagonalSpringCreator : LevelObjectCreatorBase
{
	private long group;
	private double velX = 0.25;
	private double velY = 0.25;

	public override BaseObject Create(GameState state, LevelObjectSpawnData spawnRect)
	{
		return new DiagonalSpring(state.idCounter++, new Vec2(spawnRect.x, spawnRect.y), velX, velY, (byte)group);
	}
	public override void Write(OutBuffer data)
	{
		base.Write(data);
		data.WriteDouble(velX);
		data.WriteDouble(velY);
		// group is narrowed to a byte here and in Create, so values above 255 wrap.
		data.WriteByte((byte)group);
	}
	public override void Read(InBuffer data)
	{
		velX = data.ReadDouble();
		velY = data.ReadDouble();
		group = data.ReadUInt8();
	}
}
}
