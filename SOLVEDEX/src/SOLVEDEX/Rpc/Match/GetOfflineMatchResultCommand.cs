/*
 * Sends a finished offline match to the server and spreads the returned result through the app.
 * Parse fills the request from five positional arguments. On success the same result goes as
 * messages first to the player game manager, then to the rankings manager. Failure or an exception
 * returns the player to the main screen. FakeCall builds a response locally from fixed stats for
 * the local player plus the testified stats of every other player.
 */
using System;
using System.Collections.Generic;
using Minovo.Core.Systems.RpcCommandManager;
using Minovo.Core.Systems.Gamemessenger;
using SOLVEDEX;
using RPC.Match;
using Debug = System.Diagnostics.Debug;

namespace SOLVEDEX.Rpc.Match
{
    public class GetOfflineMatchResultCommand : RpcCommand<GetOfflineMatchResult>, IRpcCommandFake
    {
        protected override void Parse(object[] args)
        {
            base.Parse(args);
            // Positions are fixed: room id, sequence id, duration, quit flag, then the stats
            // testimony. An argument of the wrong type fails its cast.
            Dto.RoomId = (string)args[0];
            Dto.SequenceId = (string)args[1];
            Dto.Duration = (int)args[2];
            Dto.DidQuitGame = (bool)args[3];
            Dto.InGameStatsTestimony = (InGameStatsTestimony)args[4];
        }

        protected override int GetExpectedArgumentsCount()
        {
            return 5;
        }

        protected override Exception GetException()
        {
            return new Exception("GetMatchResultCommand executed with exception");
        }

        protected override void OnSuccess()
        {
            OutMatchResult matchResult = Dto.OutMatchResultResponse;
            TriggerMessage(new PlayerGame.Commands.PlayerGameManagerMessage(new PlayerGame.Commands.ApplyMatchResultToPlayerGame(matchResult)));
            TriggerMessage(new Rankings.Commands.RankManagerMessage(new Rankings.Commands.ApplyMatchResultToRankings(matchResult)));
        }

        protected override void OnFailure()
        {
            AppController.TriggerMessage(new ScreensManagerMessage(new ShowScreen(new MainScreenParams())));
        }

        protected override void OnException()
        {
            AppController.TriggerMessage(new ScreensManagerMessage(new ShowScreen(new MainScreenParams())));
        }

        public override bool ShouldShowLoadingModal()
        {
            return false;
        }

        public void FakeCall(AppController app)
        {
            OutMatchResult result = new OutMatchResult();
            result.PlayerResults = new List<OutPlayerMatchResult>();

            // The local player's entry uses the account uid and the active character, with fixed
            // counts of 3 and deltas of 7.
            result.PlayerResults.Add(new OutPlayerMatchResult
            {
                Uid = app.AccountManager.JKOProfile.uid,
                CharacterUid = app.CharactersManager.ActiveCharacter.Uid,
                VerifiedKills = 3,
                VerifiedScores = 3,
                VerifiedDeaths = 3,
                TrophiesChangeDelta = 7,
                CoinsChangeDelta = 7,
                XpChangeDelta = 7
            });
            AddTestifiedOthers(result, Dto.InGameStatsTestimony, app.AccountManager.JKOProfile.uid);
            Dto.OutMatchResultResponse = result;
            Dto.ResponseStatus.Status = RPC.Command.ResultType.Success;
        }

        // The others of the match get their testified stats (RankManager needs more than one result).
        internal static void AddTestifiedOthers(OutMatchResult result, InGameStatsTestimony testimony, string ownUid)
        {
            foreach (InPlayerMatchStats stats in testimony.PlayerStats)
            {
                // Skipping the player's own uid keeps the local player from appearing twice, since
                // that entry was already added with fixed values. The other entries carry only
                // identity and verified counts.
                if (stats.Uid != ownUid)
                {
                    result.PlayerResults.Add(new OutPlayerMatchResult { Uid = stats.Uid, CharacterUid = stats.CharacterUid,
                        VerifiedKills = stats.Kills, VerifiedScores = stats.Scores, VerifiedDeaths = stats.Deaths });
                }
            }
        }
    }
}
