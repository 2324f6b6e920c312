/*
 * Request to pay a room's entry fee, addressed by room id, queue id and index in the same way as
 * the reward claim. The reply gives the wallet, the room entered, the price charged and an error
 * at tag 110.
 */
using PBConfig;
using PBGame;
using ProtoBuf;
using RPC.Command;

namespace RPC.Rooms
{
    [ProtoContract]
    public class RoomEntryFee : CommandBase
    {
        // REQUEST
        [ProtoMember(1)]
        public string RoomId { get; set; }

        [ProtoMember(2)]
        public string QueueId { get; set; }

        [ProtoMember(3)]
        public int Index { get; set; }

        // RESPONSE
        [ProtoMember(100)]
        public Wallet UpdatedWallet { get; set; }

        [ProtoMember(101)]
        public string RoomEntered { get; set; }

        [ProtoMember(102)]
        public Price Price { get; set; }

        [ProtoMember(110)]
        public RoomEntryFeeError Error { get; set; }
    }
}
