using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using SOLVEDEX;
using SOLVEDEX.AI;
using Xunit;

// The simulation as OfflineGameScreenController sets it up: config tables from SOLVEDEX/Data/config in the
// game's Config, the level text stored compressed and inflated as LevelManager does, the local player from a
// NetPlayer, bots from AiManager, then OfflineAdvanceTime frame by frame. Shares the engine stand-in's statics
// (resources folder, UnityEngine.Random) with other tests of that collection, so they do not run in parallel.
[Collection("UnityEngine stand-in")]
public class SimulationTests
{
    const int Fps = 60;
    static readonly string DataDir = FindData();
    static readonly Config GameConfig = LoadConfig();

    // Boots the engine stand-in before any test touches TileMap (its atlas comes from Resources).
    public SimulationTests() { Assert.NotNull(GameConfig); }

    // Above the test binaries, or (built with --artifacts-path outside the repo) above this source file.
    static string FindData([CallerFilePath] string source = "")
    {
        foreach (var start in new[] { AppContext.BaseDirectory, Path.GetDirectoryName(source) })
            for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
            {
                var data = Path.Combine(dir.FullName, "SOLVEDEX", "Data");
                if (Directory.Exists(data)) return data;
            }
        throw new DirectoryNotFoundException("SOLVEDEX/Data above " + AppContext.BaseDirectory);
    }

    static Config LoadConfig()
    {
        UnityEngine.StandIn.Engine.Boot(Path.Combine(DataDir, "..", "Resources"), Path.Combine(Path.GetTempPath(), "simtests-" + Environment.ProcessId));
        var config = new Config();
        foreach (var type in new[] { typeof(PBConfig.GameModeConfig), typeof(PBConfig.PlayerConstantsConfig), typeof(PBConfig.PowerUpsConfig),
                     typeof(PBConfig.TilesConfig), typeof(PBConfig.BotsConfig), typeof(PBConfig.BattleAwardsConfig) })
        {
            var json = File.ReadAllText(Path.Combine(DataDir, "config", type.Name + ".json"));
            config.Add(type.Name, (IDictionary)JsonConvert.DeserializeObject(json, typeof(Dictionary<,>).MakeGenericType(typeof(string), type)));
        }
        return config;
    }

    static GameState NewState(GameMode mode, string level)
    {
        var stored = StringCompressor.DeflateBase64String(File.ReadAllText(Path.Combine(DataDir, "levels", level + ".lvl")));
        var playerConstants = new Player.Constants();
        playerConstants.ParseFromProtobuf(GameConfig.GetFromDictionary<PBConfig.PlayerConstantsConfig>("default"));
        var powerUpConstants = new PowerUpConstants();
        powerUpConstants.ParseFromProtobuf(GameConfig.GetFromDictionary<PBConfig.PowerUpsConfig>("default"));
        var tileConstants = new TileConstants();
        tileConstants.ParseFromProtobuf(GameConfig.GetFromDictionary<PBConfig.TilesConfig>("default"));
        return new GameState
        {
            tilemap = TileMap.Parse(StringCompressor.InflateBase64String(stored), mode),
            eventList = new List<BaseGameStateEvent>(),
            playerConstants = playerConstants,
            powerUpConstants = powerUpConstants,
            tileConstants = tileConstants
        };
    }

    // Local player 0 plus bots 1..3; the local keys change at random (seeded) as a player's would.
    static GameState PlayMatch(GameMode mode, string level, int maxSeconds)
    {
        UnityEngine.Random.InitState(5);
        var state = NewState(mode, level);
        state.players.Add(new Player(new NetPlayer { id = 0, nickname = "Me" }, true));
        var ai = new AiManager(GameConfig.Get<PBConfig.BotsConfig>());
        ai.BuildGraphs(state.tilemap);
        for (var id = 1; id <= 3; id++)
            state.AddSmartBotPlayer(new SmartBotParams { AiManager = ai, GameMode = mode, NetPlayer = NetHelper.DefaultBotNetPlayer(id) });
        state.Init(1234, GameConfig, 0, true);
        var keys = new Random(9);
        for (var frame = 0; frame < maxSeconds * Fps && !state.GameEnded; frame++)
        {
            if (frame % 20 == 0) new PlayerInputAction { input = keys.Next(32) & (P.Up | P.Left | P.Right | 16) }.Apply(state);
            state.eventList.Clear();
            state.OfflineAdvanceTime(1.0 / Fps);
        }
        Assert.True(state.GameEnded, mode + " did not end within " + maxSeconds + " s");
        return state;
    }

    static PBConfig.GameModeConfig Modes => GameConfig.GetFromDictionary<PBConfig.GameModeConfig>("default");

    static string Describe(GameState s) => string.Join(" ", s.players.Select(p =>
        $"[{p.OwnerId} t{p.team} s{p.PlayerStats.score} k{p.PlayerStats.kills} d{p.PlayerStats.deaths} c{p.PlayerStats.collects}{(p.IsDisconnected() ? " out" : "")}]"));

    // Players without bots stand where they spawn; the test moves them.
    static GameState Idle(GameMode mode, string level, int players)
    {
        var state = NewState(mode, level);
        for (var id = 0; id < players; id++) state.players.Add(new Player(new NetPlayer { id = id }, id == 0));
        state.Init(77, GameConfig, 0, true);
        return state;
    }

    static void Advance(GameState state, int frames)
    {
        for (var i = 0; i < frames; i++) state.OfflineAdvanceTime(1.0 / Fps);
    }

    [Fact]
    public void LastManStanding_FirstToScoreToWinRoundWinsWins()
    {
        var state = PlayMatch(GameMode.LastManStanding, "lms_arena", 600);
        var winner = Assert.Single(state.players, state.IsWinner);
        Assert.True(winner.PlayerStats.score >= Modes.LastManStanding.ScoreToWin, Describe(state));
        Assert.All(state.players.Where(p => p != winner), p => Assert.True(p.PlayerStats.score < Modes.LastManStanding.ScoreToWin));
        Assert.Equal(state.players.Sum(p => p.PlayerStats.score) - 1, state.RoundNumber); // one round win per finished round
    }

    // Lives modes: a player out of lives leaves and each one still in gets a point; the last one in wins.
    [Theory]
    [InlineData(GameMode.HotPotato, "hp_arena")]
    [InlineData(GameMode.Deathmatch, "dm_arena")]
    public void LivesMode_LastPlayerWithLivesWins(GameMode mode, string level)
    {
        var state = PlayMatch(mode, level, 900);
        var winner = Assert.Single(state.players, p => !p.IsDisconnected());
        Assert.True(state.IsWinner(winner), Describe(state));
        Assert.Equal(state.players.Count - 1, winner.PlayerStats.score);
        Assert.All(state.players.Where(p => p != winner), p => Assert.True(p.GetHealth(state.gameMode) <= 0, Describe(state)));
    }

    // Team modes: the winning team leads in team score (its players' points: captures and goals scored by the carrier);
    // in CTF that is the team that reached its captures.
    [Theory]
    [InlineData(GameMode.TeamCaptureTheFlag, "ctf_arena")]
    [InlineData(GameMode.TeamFootball, "football_arena")]
    public void TeamMode_TeamWithTheHigherScoreWins(GameMode mode, string level)
    {
        var state = PlayMatch(mode, level, 240);
        var winner = state.players.First(state.IsWinner).team;
        Assert.All(state.players, p => Assert.Equal(p.team == winner, state.IsWinner(p)));
        var score = new[] { 0, 1 }.Select(t => state.players.Where(p => p.team == t).Sum(p => p.PlayerStats.score)).ToArray();
        Assert.True(score[winner] >= score[1 - winner], $"team {winner} won with {score[0]}:{score[1]} {Describe(state)}");
        if (state.gameMode is TeamCaptureTheFlag ctf)
            Assert.True(ctf.flags.Single(f => f.team == winner).Score > ctf.flags.Single(f => f.team != winner).Score, Describe(state));
    }

    [Fact]
    public void CollectItems_BestCollectorWins()
    {
        var state = PlayMatch(GameMode.CollectItems, "ci_arena", 300);
        var winner = Assert.Single(state.players, state.IsWinner);
        Assert.Equal(state.players.Max(p => p.PlayerStats.collects), winner.PlayerStats.collects);
        Assert.True(winner.PlayerStats.score >= 3, Describe(state));
    }

    [Fact]
    public void LevelParser_ReadsTilesBottomUpSpawnsAndObjects()
    {
        var map = TileMap.Parse("# test\nsize 6 4\nbackground 2\ntiles\n0 0 0 0 0 0\n0 251 0 0 252 0\n1 1 250 0 1 1\n" +
            "1 1 1 1 1 1\ncreator Gun\ncreator Teleport group=3\nobject 0 2.5 1.5\nobject 1 0.5 2.5\nobject 1 5.5 2.5 1 1 90\n", GameMode.HotPotato);
        Assert.Equal((6, 4, GameMode.HotPotato, 2, -1), (map.width, map.height, map.gameMode, map.backgroundId, map.foregroundId));
        Assert.Equal(1, map.GetTile(0, 0));
        Assert.True(map.GetTileProps(2, 1).solid);
        Assert.False(map.GetTileProps(3, 1).solid);
        var spawns = new SpawnManager();
        spawns.ReadSpawnTiles(map);
        Assert.Equal(new Vec2(1.5, 2.5), spawns.GetSpawnPointPos(new GameState(), -1));
        Assert.Equal(new Vec2(4.5, 2.5), spawns.GetSpawnPointPos(new GameState(), 0));
        Assert.Equal(new[] { new IVec2(2, 1) }, map.GetCreatorPositions<GunCreator>());
        Assert.Equal(new[] { 3, 3 }, map.GetTeleportGroups());
    }

    [Theory]
    [InlineData("tiles\n0 0")]                                         // size must come first
    [InlineData("size 2 1\ntiles\n1 1 1")]                             // row too wide
    [InlineData("size 2 2\ntiles\n1 1")]                               // rows missing
    [InlineData("size 2 1\ntiles\n1 256")]                             // tile id out of range
    [InlineData("size 2 1\ntiles\n1 1\ncreator Nope")]                // unknown creator
    [InlineData("size 2 1\ntiles\n1 1\ncreator Teleport colour=2")]   // unknown parameter
    [InlineData("size 2 1\ntiles\n1 1\ncreator Gun\nobject 1 0.5 0.5")] // creator index out of range
    public void LevelParser_RejectsMalformedText(string text)
    {
        Assert.Throws<FormatException>(() => TileMap.Parse(text, GameMode.Deathmatch));
    }

    [Fact]
    public void HotPotato_BombKillsOnlyItsCarrier_AndOutOfLivesGivesTheOthersAPoint()
    {
        var state = Idle(GameMode.HotPotato, "hp_arena", 3);
        Player carrier = null;
        for (var frame = 0; frame < 200 * Fps && !state.players.Any(p => p.IsDisconnected()); frame++)
        {
            carrier = state.players.FirstOrDefault(p => p.flags.hasBomb) ?? carrier;
            var deaths = state.players.Select(p => p.PlayerStats.deaths).ToArray();
            state.OfflineAdvanceTime(1.0 / Fps);
            var died = state.players.Where((p, i) => p.PlayerStats.deaths > deaths[i]).ToList();
            if (died.Count > 0)
            {
                Assert.Equal(new[] { carrier }, died);
                Assert.False(carrier.flags.hasBomb);
            }
        }
        var outPlayer = Assert.Single(state.players, p => p.IsDisconnected());
        Assert.Equal(state.gameMode.StartHealth, outPlayer.PlayerStats.deaths);
        Assert.All(state.players.Where(p => p != outPlayer), p => Assert.Equal(1, p.PlayerStats.score));

        // The last two out in the same frame: the match still ends.
        var bothOut = Idle(GameMode.HotPotato, "hp_arena", 2);
        foreach (var p in bothOut.players) p.flags.disconnected = true;
        Advance(bothOut, 1);
        Assert.True(bothOut.GameEnded);
    }

    [Fact]
    public void Deathmatch_StompKillsAndCreditsTheStomper()
    {
        var state = Idle(GameMode.Deathmatch, "dm_arena", 3);
        Player stomper = state.players[0], victim = state.players[1];
        for (var life = 1; life <= state.gameMode.StartHealth; life++)
        {
            Advance(state, 9 * Fps); // past the initial pause / respawn and the invulnerability after it
            stomper.pos = victim.pos + new Vec2(0, 0.7);
            stomper.spd = new Vec2(0, -0.1);
            Advance(state, 1);
            Assert.Equal((life, life), (victim.PlayerStats.deaths, stomper.PlayerStats.kills));
            Assert.True(stomper.spd.y > 0, "the stomper bounces off");
        }
        Advance(state, 1);
        Assert.True(victim.IsDisconnected());
        Assert.Equal(new[] { 1, 0, 1 }, state.players.Select(p => p.PlayerStats.score));
        Assert.False(state.GameEnded);
    }

    [Fact]
    public void CaptureTheFlag_CaptureCountsOnlyWithTheOwnFlagAtHome()
    {
        var state = Idle(GameMode.TeamCaptureTheFlag, "ctf_arena", 2);
        var ctf = (TeamCaptureTheFlag)state.gameMode;
        Player red = state.players[0], blue = state.players[1];
        ctf.flags[0].AttachCarrier(blue, state);           // blue runs off with red's flag...
        blue.pos = new Vec2(state.tilemap.MapWidth / 2, state.tilemap.MapHeight - 1);
        ctf.flags[1].AttachCarrier(red, state);            // ...while red brings blue's flag home
        red.pos = ctf.bases[0].pos;
        Advance(state, 1);
        Assert.Equal((0, 0, red), (ctf.flags[0].Score, state.GetTeamScore(0), ctf.flags[1].Carrier));

        ctf.flags[0].DetatchCarrier(state);                // red's flag back at its base
        ctf.flags[0].pos = ctf.bases[0].pos;
        red.pos = ctf.bases[0].pos;
        Advance(state, 1);
        Assert.Equal((1, 1, 1), (ctf.flags[0].Score, state.GetTeamScore(0), state.RoundNumber));
        Assert.Null(ctf.flags[1].Carrier);
        Assert.Equal(ctf.bases[1].pos, ctf.flags[1].pos);
        Assert.False(state.GameEnded);
    }
}
