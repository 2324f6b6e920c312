/*
 * Carries an online match's reported stats to the server and the server's verdict back. The client
 * sends a match id, a room id, a sequence id and an InGameStatsTestimony that lists one
 * InPlayerMatchStats per player. The reply is an OutMatchResult with one OutPlayerMatchResult per
 * player, the level-up rewards and the winner. ServerMatchResult gives each per-player result its
 * own reward prices, while OutMatchResult holds a single pair of rewards for the whole reply.
 */
using System.Collections.Generic;
using PBConfig;
using PBGame;
using ProtoBuf;
using RPC.Command;

namespace RPC.Match
{
    [ProtoContract]
    public class GetMatchResult : CommandBase
    {
        [ProtoMember(1)]
        public string MatchUid { get; set; }

        [ProtoMember(2)]
        public string RoomId { get; set; }

        [ProtoMember(3)]
        public InGameStatsTestimony InGameStatsTestimony { get; set; }

        [ProtoMember(4)]
        public string SequenceId { get; set; }

        // RESPONSE
        [ProtoMember(100)]
        public OutMatchResult OutMatchResultResponse { get; set; }

        [ProtoMember(101)]
        public GetMatchResultError Error { get; set; }
    }

    [ProtoContract]
    public class OutMatchResult
    {
        [ProtoMember(1)]
        public List<OutPlayerMatchResult> PlayerResults { get; set; }

        [ProtoMember(2)]
        public Price CharacterLevelUpReward { get; set; }

        [ProtoMember(3)]
        public Price PlayerLevelUpReward { get; set; }

        [ProtoMember(4)]
        public string WinnerId { get; set; }
    }

    /// <summary>
    /// Keeps the rewards inside each player entry, so one message can cover every player's level-up
    /// prices.
    /// </summary>
    [ProtoContract]
    public class ServerMatchResult
    {
        [ProtoMember(1)]
        public List<ServerPlayerMatchResult> PlayerResults { get; set; }

        [ProtoMember(2)]
        public string WinnerId { get; set; }
    }

    [ProtoContract]
    public class ServerPlayerMatchResult
    {
        [ProtoMember(1)]
        public OutPlayerMatchResult PlayerResult { get; set; }

        [ProtoMember(2)]
        public Price CharacterLevelUpReward { get; set; }

        [ProtoMember(3)]
        public Price PlayerLevelUpReward { get; set; }
    }

    /// <summary>
    /// The deltas are signed ints, so a loss reads as a negative value, for example a
    /// TrophiesChangeDelta of -5.
    /// </summary>
    [ProtoContract]
    public class OutPlayerMatchResult
    {
        [ProtoMember(1)]
        public string Uid { get; set; }

        [ProtoMember(2)]
        public string CharacterUid { get; set; }

        [ProtoMember(3)]
        public int VerifiedScores { get; set; }

        [ProtoMember(4)]
        public int VerifiedKills { get; set; }

        [ProtoMember(5)]
        public int VerifiedDeaths { get; set; }

        [ProtoMember(6)]
        public int TrophiesChangeDelta { get; set; }

        [ProtoMember(7)]
        public int XpChangeDelta { get; set; }

        [ProtoMember(8)]
        public int CoinsChangeDelta { get; set; }
    }

    /// <summary>
    /// Raw per-player stats as the client reports them. Team is a plain int, and DidQuitGame
    /// defaults to false when its tag is absent.
    /// </summary>
    [ProtoContract]
    public class InPlayerMatchStats
    {
        [ProtoMember(1)]
        public string Uid { get; set; }

        [ProtoMember(2)]
        public string CharacterUid { get; set; }

        [ProtoMember(3)]
        public int Scores { get; set; }

        [ProtoMember(4)]
        public int Kills { get; set; }

        [ProtoMember(5)]
        public int Deaths { get; set; }

        [ProtoMember(6)]
        public int Team { get; set; }

        [ProtoMember(7)]
        public bool DidQuitGame { get; set; }
    }
}
