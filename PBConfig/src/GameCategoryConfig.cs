/*
 * Protobuf-net contracts that give each game category (one versus one, player versus player, team
 * versus team) its own array of auto-start timers. The three nested types share one shape but are
 * separate classes, so each can gain members without changing the wire layout of the others.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
    [ProtoContract]
    public class GameCategoryConfigDict : Dictionary<string, GameCategoryConfig> { }

    [ProtoContract]
    public class GameCategoryConfig : PBConfig
    {
        [ProtoMember(1)]
        public override string Uid { get; set; }

        [ProtoMember(2)]
        public OneVersusOneConfig OneVersusOne { get; set; }

        [ProtoMember(3)]
        public PlayerVersusPlayerConfig PlayerVersusPlayer { get; set; }

        [ProtoMember(4)]
        public TeamVersusTeamConfig TeamVersusTeam { get; set; }
    }

    [ProtoContract]
    public class OneVersusOneConfig
    {
        [ProtoMember(1)]
        public int[] AutoStartTimers { get; set; }
    }

    [ProtoContract]
    public class PlayerVersusPlayerConfig
    {
        [ProtoMember(1)]
        public int[] AutoStartTimers { get; set; }
    }

    [ProtoContract]
    public class TeamVersusTeamConfig
    {
        [ProtoMember(1)]
        public int[] AutoStartTimers { get; set; }
    }
}
