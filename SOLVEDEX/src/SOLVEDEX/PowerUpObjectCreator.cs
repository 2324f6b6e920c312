namespace SOLVEDEX
{
    public class PowerUpObjectCreator : LevelObjectCreatorBase
    {
        private Player.JumpPowerUp jumpType = Player.JumpPowerUp.Jetpack;
        private double respawnTime = 10;

        public override BaseObject Create(GameState state, LevelObjectSpawnData spawnRect)
        {
            var powerUp = new PowerUpObject
            {
                startPos = new Vec2(spawnRect.x, spawnRect.y),
                jumpPowerUp = true,
                jumpPowerupType = jumpType,
                respawnTime = respawnTime
            };
            powerUp.Respawn();
            return powerUp;
        }

        public override void Write(OutBuffer data)
        {
            base.Write(data);
            data.WriteByte((byte) jumpType);
            data.WriteDouble(respawnTime);
        }

        public override void Read(InBuffer data)
        {
            jumpType = (Player.JumpPowerUp) data.ReadUInt8();
            respawnTime = data.ReadDouble();
        }
    }
}
