using Minovo.Core.Systems.RpcCommandManager;

namespace SOLVEDEX.Rpc.Gacha {
    public class StartGachaEventCommand : RpcCommand<RPC.Gacha.StartGachaEvent> {
        protected override void OnSuccess() {
            TriggerMessage(new MinoVo.Gacha.GachaMessage(new MinoVo.Gacha.Commands.StartGachaTicketsCommand(Dto.LastFreeRollTimestamp, Dto.NextFreeRollTime, Dto.FreeRollsAvailable)));
            TriggerMessage(new MinoVo.Gacha.GachaMessage(new MinoVo.Gacha.Commands.StartGachaAdsCommand(Dto.LastTimeAdsWatched, Dto.NextAdsTimestamp)));
            TriggerMessage(new MinoVo.Gacha.GachaMessage(new MinoVo.Gacha.Commands.GachaUpdateSeedCommand(Dto.RouletteRandomSeed)));
            TriggerMessage(new MinoVo.Gacha.GachaPrizeMessage(new MinoVo.Gacha.Commands.GachaPrizeUpdateSeedCommand(Dto.RouletteRandomSeed)));
        }

        public override bool ShouldShowLoadingModal() => false;
    }
}
