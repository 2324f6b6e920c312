/*
 * Response-only command for a watched popcorn video. The reply gives the steps completed so far, a
 * completed flag, the updated wallet and an error.
 */
using ProtoBuf;
using RPC.Command;
using PBGame;


namespace RPC.Popcorn
{
    [ProtoContract]
    public class WatchPopcornVideo : CommandBase
    {
        [ProtoMember(100)]
        public int NumStepsCompleted { get; set; }

        [ProtoMember(101)]
        public bool Completed { get; set; }

        [ProtoMember(102)]
        public Wallet WalletUpdate { get; set; }

        [ProtoMember(103)]
        public WatchPopcornVideoError Error { get; set; }
    }
}
