namespace SOLVEDEX
{
    // A saw running along walls from its tile; velocity must be horizontal or vertical.
    public class SawHazardCreator : LevelObjectCreatorBase
    {
        private double velX = 0.05;
        private double velY;
        private double pivotOffset = 0.25;
        private bool rightHand = true;

        public override BaseObject Create(GameState state, LevelObjectSpawnData spawnRect)
        {
            return new SawHazard(state.tilemap, (int) spawnRect.x, (int) spawnRect.y, new Vec2(velX, velY), pivotOffset, rightHand);
        }

        public override void Write(OutBuffer data)
        {
            base.Write(data);
            data.WriteDouble(velX);
            data.WriteDouble(velY);
            data.WriteDouble(pivotOffset);
            data.WriteBool(rightHand);
        }

        public override void Read(InBuffer data)
        {
            velX = data.ReadDouble();
            velY = data.ReadDouble();
            pivotOffset = data.ReadDouble();
            rightHand = data.ReadBool();
        }
    }
}
