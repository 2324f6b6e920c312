/*
 * Response-only command that returns the reward for each popcorn step, an end time and an error at
 * tags 100 to 102.
 */
using ProtoBuf;
using RPC.Command;
using PBGame;
using System.Collections.Generic;
using PBConfig;

namespace RPC.Popcorn
{
    [ProtoContract]
    public class StartPopcornEvent : CommandBase
    {
        [ProtoMember(100)]
        public List<PBPopcornPrize> StepsReward { get; set; }

        [ProtoMember(101)]
        public double EndTime { get; set; }

        [ProtoMember(102)]
        public StartPopcornEventError Error { get; set; }
    }
}
