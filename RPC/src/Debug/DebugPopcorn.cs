/*
 * Debug command that carries one popcorn state object at tag 1.
 */
using ProtoBuf;
using RPC.Command;
using PBGame;

namespace RPC.Debug
{
    [ProtoContract]
    public class DebugPopcorn : CommandBase
    {
        [ProtoMember(1)]
        public PBPopcorn Popcorn { get; set; }
    }
}
