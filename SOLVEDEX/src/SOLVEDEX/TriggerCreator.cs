namespace SOLVEDEX
{
    // An invisible area that tells the player it entered it (the tutorial steps wait on these ids).
    public class TriggerCreator : LevelObjectCreatorBase
    {
        private byte eventId;

        public override BaseObject Create(GameState state, LevelObjectSpawnData spawnRect)
        {
            return new Trigger(state.idCounter++, eventId, new Vec2(spawnRect.x, spawnRect.y), spawnRect.width, spawnRect.height);
        }

        public override void Write(OutBuffer data)
        {
            base.Write(data);
            data.WriteByte(eventId);
        }

        public override void Read(InBuffer data)
        {
            eventId = data.ReadUInt8();
        }
    }
}
