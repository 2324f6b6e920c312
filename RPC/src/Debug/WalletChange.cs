/*
 * Debug command that carries a whole replacement wallet at tag 1.
 */
using ProtoBuf;
using RPC.Command;
using PBGame;

namespace RPC.Debug
{
    [ProtoContract]
    public class WalletChange : CommandBase
    {
        [ProtoMember(1)]
        public Wallet NewWallet { get; set; }
    }
}
