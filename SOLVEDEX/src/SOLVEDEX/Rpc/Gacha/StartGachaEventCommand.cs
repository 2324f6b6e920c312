/*
 * Starts the gacha event. On success the reply is split into four messages: the free-roll timers
 * and count go to the tickets side, the ad timers go to the ads side, and the roulette seed goes
 * to both the gacha and the gacha-prize systems.
 */
using Minovo.Core.Systems.RpcCommandManager;

namespace SOLVEDEX.Rpc.Gacha {
    public class StartGachaEventCommand : RpcCommand<RPC.Gacha.StartGachaEvent>, IRpcCommandFake {
        protected override void OnSuccess() {
            TriggerMessage(new MinoVo.Gacha.GachaMessage(new MinoVo.Gacha.Commands.StartGachaTicketsCommand(Dto.LastFreeRollTimestamp, Dto.NextFreeRollTime, Dto.FreeRollsAvailable)));
            TriggerMessage(new MinoVo.Gacha.GachaMessage(new MinoVo.Gacha.Commands.StartGachaAdsCommand(Dto.LastTimeAdsWatched, Dto.NextAdsTimestamp)));
            // The same RouletteRandomSeed feeds both seed messages, so the gacha and prize sides
            // start from one seed.
            TriggerMessage(new MinoVo.Gacha.GachaMessage(new MinoVo.Gacha.Commands.GachaUpdateSeedCommand(Dto.RouletteRandomSeed)));
            TriggerMessage(new MinoVo.Gacha.GachaPrizeMessage(new MinoVo.Gacha.Commands.GachaPrizeUpdateSeedCommand(Dto.RouletteRandomSeed)));
        }

        /// <summary>
        /// No loading modal is shown while the event starts.
        /// </summary>
        public override bool ShouldShowLoadingModal() => false;

        // Without the server: the event goes on from the player's saved gacha timers and seed.
        public void FakeCall(AppController app) {
            PBGame.PBGacha gacha = app.PlayerGameManager.GetPlayerGame().Gacha;
            Dto.LastFreeRollTimestamp = gacha.LastFreeRollTimestamp;
            Dto.NextFreeRollTime = gacha.NextFreeRollTime;
            Dto.FreeRollsAvailable = gacha.FreeRollsEarned;
            Dto.LastTimeAdsWatched = gacha.LastTimeAdsWatched;
            Dto.NextAdsTimestamp = gacha.NextAdsTimestamp;
            Dto.RouletteRandomSeed = gacha.RouletteRandomSeed;
            // This path has no failure branch; status is Success on every call.
            Dto.ResponseStatus.Status = RPC.Command.ResultType.Success;
        }
    }
}
