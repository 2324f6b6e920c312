/*
 * Debug command that carries one gacha state object at tag 1.
 */
using ProtoBuf;
using RPC.Command;
using PBGame;

namespace RPC.Debug
{
    [ProtoContract]
    public class GachaDebug : CommandBase
    {
        [ProtoMember(1)]
        public PBGacha Gacha { get; set; }
    }
}
