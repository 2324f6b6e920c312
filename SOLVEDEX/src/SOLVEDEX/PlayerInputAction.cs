/*
 * Carries a player's input value as a 4-byte int and copies it onto the sender's player when
 * applied.
 */
namespace SOLVEDEX
{
    public class PlayerInputAction : BaseAction
    {
        public int input;

        public override void Apply(GameState state)
        {
            Player player = null;
            // The first player whose OwnerId matches the sender wins; no match leaves the state
            // unchanged.
            for (int i = 0; i < state.players.Count; i++)
            {
                Player player2 = state.players[i];
                if (senderId == player2.OwnerId)
                {
                    player = player2;
                    break;
                }
            }

            if (player != null)
            {
                player.input = input;
            }
        }

        /// <summary>
        /// Must read exactly what Write emits, one Int32, to keep the stream aligned.
        /// </summary>
        public override void Read(InBuffer data)
        {
            input = data.ReadInt32();
        }

        public override void Write(OutBuffer data)
        {
            data.WriteInt32(input);
        }
    }
}
