/*
 * Protobuf-net contracts for match rules per mode: GameModeConfig holds the time between modes and
 * one nested config for each mode. Units differ between fields, as the inline comments record,
 * with minutes for match limits and seconds for respawns. LastManStanding and HotPotato store
 * player respawn as float, while the other modes use int. The mode types share no base, so a field
 * added to one mode does not appear in the others.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
    [ProtoContract]
    public class GameModeConfig : PBConfig
    {
        [ProtoMember(1)]
        public override string Uid { get; set; }

        /// <summary>
        /// Its unit is not stated in this class; the mode configs below record theirs in inline
        /// comments.
        /// </summary>
        [ProtoMember(2)]
        public int ModeToModeTransitionTime { get; set; }

        [ProtoMember(3)]
        public DeathmatchConfig Deathmatch { get; set; }

        [ProtoMember(4)]
        public LastManStandingConfig LastManStanding { get; set; }

        [ProtoMember(5)]
        public CollectItemsConfig CollectItems { get; set; }

        [ProtoMember(6)]
        public HotPotatoConfig HotPotato { get; set; }

        [ProtoMember(7)]
        public CaptureTheFlagConfig CaptureTheFlag { get; set; }

        [ProtoMember(8)]
        public FootballConfig Football { get; set; }

    }

    [ProtoContract]
    public class DeathmatchConfig
    {
        [ProtoMember(1)]
        public int MatchTimeLimit { get; set; } // In Minutes

        [ProtoMember(2)]
        public int ScoreToWin { get; set; }

        [ProtoMember(3)]
        public int RespawnTime { get; set; } // In Seconds

        [ProtoMember(4)]
        public List<string> BattleAwards { get; set; }
    }

    [ProtoContract]
    public class LastManStandingConfig
    {
        [ProtoMember(1)]
        public int[] RoundTimeLimits { get; set; } // Time limits for each round in minutes

        [ProtoMember(2)]
        public int ScoreToWin { get; set; } // Number of round wins to win the match

        [ProtoMember(3)]
        public float RespawnTime { get; set; } // In Seconds
    }

    [ProtoContract]
    public class CaptureTheFlagConfig
    {
        [ProtoMember(1)]
        public int MatchTimeLimit { get; set; } // In Minutes

        [ProtoMember(2)]
        public int ScoreToWin { get; set; }

        [ProtoMember(3)]
        public int RespawnTime { get; set; } // In Seconds

        [ProtoMember(4)]
        public List<string> BattleAwards { get; set; }
    }

    [ProtoContract]
    public class FootballConfig
    {
        [ProtoMember(1)]
        public int MatchTimeLimit { get; set; } // In Minutes

        [ProtoMember(2)]
        public int ScoreToWin { get; set; }

        /// <summary>
        /// Football respawns the ball and has no player respawn field, unlike the other modes.
        /// </summary>
        [ProtoMember(3)]
        public int BallRespawnTime { get; set; } // In Seconds

        [ProtoMember(4)]
        public List<string> BattleAwards { get; set; }
    }

    [ProtoContract]
    public class HotPotatoConfig
    {
        /// <summary>
        /// This is an array of durations rather than one timer; nothing here sets how an entry is
        /// chosen.
        /// </summary>
        [ProtoMember(1)]
        public int[] BombTimers { get; set; } // In Seconds

        [ProtoMember(2)]
        public int ScoreToWin { get; set; } // In Seconds survived

        [ProtoMember(3)]
        public int BombRespawnTime { get; set; } // In Seconds

        [ProtoMember(4)]
        public float PlayersRespawnTime { get; set; } // In Seconds

        [ProtoMember(5)]
        public List<string> BattleAwards { get; set; }

        /// <summary>
        /// The three stun times cover the role pairs Avoiding→Avoiding, Avoiding→Carrier and
        /// Carrier→Avoiding. Their unit is not stated, and they are doubles while the other
        /// HotPotato timings are int or float.
        /// </summary>
        [ProtoMember(6)]
        public double AvoidingToAvoidingStunTime { get; set; }

        [ProtoMember(7)]
        public double AvoidingToCarrierStunTime { get; set; }

        [ProtoMember(8)]
        public double CarrierToAvoidingStunTime { get; set; }
    }

    [ProtoContract]
    public class CollectItemsConfig
    {
        [ProtoMember(1)]
        public int MatchTimeLimit { get; set; } // in minutes 

        [ProtoMember(2)]
        public int RespawnTime { get; set; } // in secconds

        [ProtoMember(3)]
        public int ItemType { get; set; }

        [ProtoMember(4)]
        public string ItemPrefab { get; set; }
    }
}
