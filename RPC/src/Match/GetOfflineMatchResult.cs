/*
 * Offline counterpart of the match-result command. It sends no match id, but it adds a duration
 * and a quit flag to the room, testimony and sequence id. The reply reuses OutMatchResult and
 * GetMatchResultError.
 */
using System.Collections.Generic;
using PBConfig;
using PBGame;
using ProtoBuf;
using RPC.Command;

namespace RPC.Match
{
    [ProtoContract]
    public class GetOfflineMatchResult : CommandBase
    {
        [ProtoMember(1)]
        public string RoomId { get; set; }

        [ProtoMember(2)]
        public InGameStatsTestimony InGameStatsTestimony { get; set; }

        [ProtoMember(3)]
        public string SequenceId { get; set; }

        [ProtoMember(4)]
        public int Duration { get; set; }

        [ProtoMember(5)]
        public bool DidQuitGame { get; set; }

        // RESPONSE
        [ProtoMember(100)]
        public OutMatchResult OutMatchResultResponse { get; set; }

        [ProtoMember(101)]
        public GetMatchResultError Error { get; set; }
    }

    /// <summary>
    /// Shared by the online and offline result commands as the carrier for the raw player stats.
    /// </summary>
    [ProtoContract]
    public class InGameStatsTestimony
    {
        [ProtoMember(1)]
        public List<InPlayerMatchStats> PlayerStats { get; set; }
    }
}
