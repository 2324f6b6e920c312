/*
 * Debug command that sends a trophy count at tag 1 and an XP value at tag 2.
 */
using ProtoBuf;
using RPC.Command;

namespace RPC.Debug
{
    [ProtoContract]
    public class PlayerProgressDebug : CommandBase
    {
        [ProtoMember(1)]
        public int playerTrophies { get; set; }

        [ProtoMember(2)]
        public long playerXP { get; set; }
    }
}
