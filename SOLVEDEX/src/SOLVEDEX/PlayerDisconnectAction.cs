/*
 * Marks its sender's player as disconnected when applied. The payload is empty because the sender
 * id alone identifies who left.
 */
using UnityEngine;

namespace SOLVEDEX
{
    public class PlayerDisconnectAction : BaseAction
    {
        public override void Apply(GameState state)
        {
            // If no player is owned by the sender, the action is ignored.
            Player player = state.players.Find(p => p.OwnerId == senderId);
            if (player != null)
            {
                Debug.Log("<color=red>Player disconnected by action</color>");
                player.Disconnect(state);
            }
        }

        public override void Read(InBuffer data)
        {
        }

        public override void Write(OutBuffer data)
        {
        }
    }
}
