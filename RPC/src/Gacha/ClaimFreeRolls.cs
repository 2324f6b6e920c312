/*
 * Response-only gacha command with no request fields. The reply reports the free rolls available,
 * the next and last free-roll times, the updated wallet and an error.
 */
using PBConfig;
using ProtoBuf;
using RPC.Command;
using PBGame;

namespace RPC.Gacha
{
    [ProtoContract]
    public class ClaimFreeRolls : CommandBase
    {
        [ProtoMember(100)]
        public int FreeRollsAvailable { get; set; }

        [ProtoMember(101)]
        public double NextFreeRollTime { get; set; }

        [ProtoMember(102)]
        public Wallet UpdatedWallet { get; set; }

        [ProtoMember(103)]
        public ClaimFreeRollsError Error { get; set; }

        [ProtoMember(104)]
        public int LastFreeRollTimestamp{ get; set; }
    }
}
