/*
 * Request to claim a room reward, addressed by room id, queue id and index. The reply carries only
 * the updated wallet at tag 101 and an error at tag 110.
 */
using PBGame;
using ProtoBuf;
using RPC.Command;

namespace RPC.Rooms
{
    [ProtoContract]
    public class RoomClaimReward : CommandBase
    {
        // REQUEST
        [ProtoMember(1)]
        public string RoomId { get; set; }

        [ProtoMember(2)]
        public string QueueId { get; set; }

        [ProtoMember(3)]
        public int Index { get; set; }

        // RESPONSE
        [ProtoMember(101)]
        public Wallet UpdatedWallet { get; set; }

        [ProtoMember(110)]
        public RoomClaimRewardError Error { get; set; }
    }
}
