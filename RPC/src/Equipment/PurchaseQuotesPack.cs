/*
 * Request for buying a quotes pack by its id at tag 1. The reply holds the bought id, the updated
 * wallet and an error at tags 100 to 102.
 */
using PBConfig;
using PBGame;
using ProtoBuf;
using RPC.Command;

namespace RPC.Equipment
{
    [ProtoContract]
    public class PurchaseQuotesPack: CommandBase
    {
        // REQUEST
        [ProtoMember(1)]
        public string PackUid { get; set; }

        // RESPONSE
        [ProtoMember(100)]
        public string BoughtId { get; set; }

        [ProtoMember(101)]
        public Wallet WalletUpdate { get; set; }

        [ProtoMember(102)]
        public PurchaseQuotesPackError Error { get; set; }
    }
}
