/*
 * Request and reply for buying equipment. The request gives an item id and a quantity, and the
 * reply reports the bought id and amount in fields separate from the ones that were asked for,
 * plus the wallet and an error.
 */
using PBConfig;
using PBGame;
using ProtoBuf;
using RPC.Command;

namespace RPC.Equipment
{
    [ProtoContract]
    public class PurchaseEquipment : CommandBase
    {
        // REQUEST
        [ProtoMember(1)]
        public string EquipmentUid { get; set; }

        [ProtoMember(2)]
        public int EquipmentAmount { get; set; }

        // RESPONSE
        [ProtoMember(101)]
        public Wallet WalletUpdate { get; set; }

        [ProtoMember(102)]
        public int BoughtAmount { get; set; }

        [ProtoMember(103)]
        public string BoughtId { get; set; }

        [ProtoMember(104)]
        public PurchaseEquipmentError Error { get; set; }
    }
}
