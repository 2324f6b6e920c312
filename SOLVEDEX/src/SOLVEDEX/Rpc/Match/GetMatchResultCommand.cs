/*
 * Asks for a match's result, given the match uid, room id, sequence id and the client's in-game
 * stats testimony, then applies it. On success the same result object goes to the player-game
 * manager and to the rankings manager. On failure or exception the main screen is shown instead.
 * FakeCall builds a result locally with fixed stats for the local player's active character, then
 * adds the other testified players through the offline result command's helper.
 */
using System;
using System.Collections.Generic;
using Minovo.Core.Systems.Gamemessenger;
using Minovo.Core.Systems.RpcCommandManager;
using SOLVEDEX;
using SOLVEDEX.PlayerGame.Commands;
using SOLVEDEX.Popup;
using SOLVEDEX.Popup.Commands;
using SOLVEDEX.Wallet;
using RPC.Match;

namespace SOLVEDEX.Rpc.Match {
    public class GetMatchResultCommand : RpcCommand<GetMatchResult>, IRpcCommandFake {
        protected override void Parse(object[] args) {
            base.Parse(args);
            Dto.MatchUid = (string)args[0];
            Dto.RoomId = (string)args[1];
            Dto.SequenceId = (string)args[2];
            // The four arguments are taken in this exact order. args[3] must be an
            // InGameStatsTestimony, or the cast throws.
            Dto.InGameStatsTestimony = (InGameStatsTestimony)args[3];
        }

        protected override int GetExpectedArgumentsCount() => 4;

        protected override Exception GetException() =>
            new Exception("GetMatchResultCommand executed with exception");

        protected override void OnSuccess() {
            OutMatchResult result = Dto.OutMatchResultResponse;
            // Player-game is updated before rankings; both receive the same OutMatchResult
            // instance.
            TriggerMessage(new PlayerGameManagerMessage(new ApplyMatchResultToPlayerGame(result)));
            TriggerMessage(new Rankings.Commands.RankManagerMessage(new Rankings.Commands.ApplyMatchResultToRankings(result)));
        }

        protected override void OnFailure() {

            // Failure and exception both return to the main screen through the static
            // AppController message; base.OnFailure is not called here.
            AppController.TriggerMessage(new ScreensManagerMessage(new ShowScreen(new MainScreenParams())));
        }

        protected override void OnException() {
           AppController.TriggerMessage(new ScreensManagerMessage(new ShowScreen(new MainScreenParams())));
        }

        public override bool ShouldShowLoadingModal() => false;

        // This exection is done if the commnad failed to execute and we need to obtein the result of  the execution locally.
        public void FakeCall(AppController app) {
            OutMatchResult outMatchResult = new OutMatchResult();
            outMatchResult.PlayerResults = new List<OutPlayerMatchResult>();
            // Every counter and delta is a fixed 3 or 7, whatever the testimony says.
            outMatchResult.PlayerResults.Add(new OutPlayerMatchResult() {
                Uid = app.AccountManager.JKOProfile.uid,
                CharacterUid = app.CharactersManager.ActiveCharacter.Uid,
                VerifiedKills = 3,
                VerifiedScores = 3,
                VerifiedDeaths = 3,
                TrophiesChangeDelta = 7,
                CoinsChangeDelta = 7,
                XpChangeDelta = 7
            });
            // Runs after the local entry is added, so PlayerResults begins with the local player.
            // The local uid is passed to the helper along with the testimony.
            GetOfflineMatchResultCommand.AddTestifiedOthers(outMatchResult, Dto.InGameStatsTestimony, app.AccountManager.JKOProfile.uid);

            Dto.OutMatchResultResponse = outMatchResult;
            Dto.ResponseStatus.Status = RPC.Command.ResultType.Success;
        }
    }
}
