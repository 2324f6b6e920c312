/*
 * Rolls a gacha of a named type. The arguments are the roll type string, whether it is a free ad
 * roll and whether it is a free ticket roll. On success the reply's roulette seed goes to both the
 * gacha and the gacha-prize systems. FakeCall builds a local answer from fixed prize ids and
 * balances. It copies the current wallet into the Dto, then picks a prize by roll type; only the
 * bronze type looks at the ad flag and at ticket and coin balances.
 */
using Minovo.Core.Systems.RpcCommandManager;
using RPC.Gacha;
using PBGame;

namespace SOLVEDEX.Rpc.Gacha {
    public class RollGachaCommand : RpcCommand<RollGacha>, IRpcCommandFake {
        protected override void Parse(object[] args) {
            base.Parse(args);

            Dto.RollType = (string)args[0];
            // args[1] and args[2] must be boxed bools, or the unboxing throws.
            Dto.FreeAdsRoll = (bool)args[1];
            Dto.FreeTicketsRoll = (bool)args[2];
        }

        protected override int GetExpectedArgumentsCount() => 3;

        public override bool ShouldExecuteLocally() {
            return base.ShouldExecuteLocally();
        }



        protected override void OnSuccess() {
            // Both systems receive the same seed from the reply.
            TriggerMessage(new MinoVo.Gacha.GachaMessage(new MinoVo.Gacha.Commands.GachaUpdateSeedCommand(Dto.RouletteRandomSeed)));
            TriggerMessage(new MinoVo.Gacha.GachaPrizeMessage(new MinoVo.Gacha.Commands.GachaPrizeUpdateSeedCommand(Dto.RouletteRandomSeed)));
        }

        // This exection is done if the commnad failed to execute and we need to obtein the result of  the execution locally.
        public void FakeCall(AppController app) {
            bool isFreeAdsRolled = true;

            // Each roll type maps to one fixed prize id and sort order, so every local roll of a
            // type gives the same prize.
            string bronzePrizeId = "b13";
            int bronzePrizeOrder = 13;
            string silverPrizeId = "s15";
            int silverPrizeOrder = 15;
            string goldenPrizeId = "g7";
            int goldenPrizeOrder = 7;

            // Local balances only; nothing here reads them from or writes them back to the wallet.
            int returningPlayerTickets = 15;
            int returningPlayerCoins = 10;
            int newUserTickets = 2;
            int newUserCoins = 8;




            IPlayerGame playerGameProfile = app.PlayerGameManager.GetPlayerGame();
            IWalletManager wallet = playerGameProfile.Wallet;
            PBGame.Wallet walletDto = wallet.GetDto();
            Dto.UpdatedWallet = walletDto;
            Dto.ResponseStatus.Status = RPC.Command.ResultType.Success;
            Dto.Error = RollGachaError.RollGachaNotEnoughMoney;

            // Matching is exact and case-sensitive. Any other string leaves PrizeUid and
            // PrizeSortOrder unset, while Status stays Success.
            switch (Dto.RollType) {
                case "Bronze" :
                    if (Dto.FreeAdsRoll) {
                        // isFreeAdsRolled is a local true, so a free ad roll always gets the
                        // bronze prize.
                        if(isFreeAdsRolled) {
                            Dto.PrizeUid = bronzePrizeId;
                            Dto.PrizeSortOrder = bronzePrizeOrder;
                        }
                    } else {

                        // Tickets are tried first and coins only when tickets fall short, at 10
                        // each. Starting from 15 tickets, 15 - 10 = 5 is not negative, so the
                        // ticket branch runs and the failure below is not reached.
                        if(returningPlayerTickets - 10 < 0) {

                            if(returningPlayerCoins - 10 < 0) {

                                Dto.Error = RollGachaError.RollGachaNotEnoughMoney;
                                Dto.ResponseStatus.Status = RPC.Command.ResultType.Failure;
                            } else {
                                returningPlayerCoins -= 10;
                                Dto.PrizeUid = bronzePrizeId;
                                Dto.PrizeSortOrder = bronzePrizeOrder;
                            }

                        } else {
                            returningPlayerTickets -= 10;
                            Dto.PrizeUid = bronzePrizeId;
                            Dto.PrizeSortOrder = bronzePrizeOrder;
                        }

                    }
                    break;
                // Silver and gold are granted with no balance check.
                case "Silver":
                    Dto.PrizeUid = silverPrizeId;
                    Dto.PrizeSortOrder = silverPrizeOrder;
                    break;
                case "Gold":
                    Dto.PrizeUid = goldenPrizeId;
                    Dto.PrizeSortOrder = goldenPrizeOrder;
                    break;
            }
        }
    }
}
