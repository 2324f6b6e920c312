/*
 * Carries a message id as a 4-byte int and, when applied, dispatches it through the sender's
 * player, if that player exists.
 */
namespace SOLVEDEX
{
    public class PlayerMessageAction : BaseAction
    {
        public int messageId;

        public override void Apply(GameState state)
        {
            Player player = state.players.Find(actor => actor.OwnerId == senderId);
            if (player != null)
            {
                player.DispatchMessage(messageId);
            }
        }

        /// <summary>
        /// Reads the single Int32 that Write produces.
        /// </summary>
        public override void Read(InBuffer data)
        {
            messageId = data.ReadInt32();
        }

        public override void Write(OutBuffer data)
        {
            data.WriteInt32(messageId);
        }
    }
}
