namespace SOLVEDEX
{
    public class SpinningFireHazardCreator : LevelObjectCreatorBase
    {
        private double angle;
        private double angleSpd = 0.02;
        private double length = 3;

        public override BaseObject Create(GameState state, LevelObjectSpawnData spawnRect)
        {
            return new SpinningFireHazard
            {
                pos = new Vec2(spawnRect.x, spawnRect.y),
                angle = angle,
                angleSpd = angleSpd,
                length = length
            };
        }

        public override void Write(OutBuffer data)
        {
            base.Write(data);
            data.WriteDouble(angle);
            data.WriteDouble(angleSpd);
            data.WriteDouble(length);
        }

        public override void Read(InBuffer data)
        {
            angle = data.ReadDouble();
            angleSpd = data.ReadDouble();
            length = data.ReadDouble();
        }
    }
}
