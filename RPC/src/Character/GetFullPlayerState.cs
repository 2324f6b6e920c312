/*
 * Response-only command: it has no request fields, and the reply's player state arrives at tag
 * 100.
 */
using ProtoBuf;
using PBGame;
using RPC.Command;

namespace RPC.Character
{
    [ProtoContract]
    public class GetFullPlayerState: CommandBase
    {
        [ProtoMember(100)]
        public PBPlayer PlayerState { get; set; }
    }
}
