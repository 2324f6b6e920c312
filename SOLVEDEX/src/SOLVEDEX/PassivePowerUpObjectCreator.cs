namespace SOLVEDEX
{
    public class PassivePowerUpObjectCreator : LevelObjectCreatorBase
    {
        private Player.PassivePowerUp passiveType = Player.PassivePowerUp.Bubble;
        private double respawnTime = 10;

        public override BaseObject Create(GameState state, LevelObjectSpawnData spawnRect)
        {
            var powerUp = new PowerUpObject
            {
                startPos = new Vec2(spawnRect.x, spawnRect.y),
                jumpPowerUp = false,
                passivePowerupType = passiveType,
                respawnTime = respawnTime
            };
            powerUp.Respawn();
            return powerUp;
        }

        public override void Write(OutBuffer data)
        {
            base.Write(data);
            data.WriteByte((byte) passiveType);
            data.WriteDouble(respawnTime);
        }

        public override void Read(InBuffer data)
        {
            passiveType = (Player.PassivePowerUp) data.ReadUInt8();
            respawnTime = data.ReadDouble();
        }
    }
}
