namespace SOLVEDEX
{
    public class WindmillHazardCreator : LevelObjectCreatorBase
    {
        private WindmillType type = WindmillType.Lightning;
        private double angleSpd = 0.02;
        private double angle;

        public override BaseObject Create(GameState state, LevelObjectSpawnData spawnRect)
        {
            return new WindmillHazard
            {
                id = state.idCounter++,
                pos = new Vec2(spawnRect.x, spawnRect.y),
                Type = type,
                angleSpd = angleSpd,
                angle = angle
            };
        }

        public override void Write(OutBuffer data)
        {
            base.Write(data);
            data.WriteByte((byte) type);
            data.WriteDouble(angleSpd);
            data.WriteDouble(angle);
        }

        public override void Read(InBuffer data)
        {
            type = (WindmillType) data.ReadUInt8();
            angleSpd = data.ReadDouble();
            angle = data.ReadDouble();
        }
    }
}
