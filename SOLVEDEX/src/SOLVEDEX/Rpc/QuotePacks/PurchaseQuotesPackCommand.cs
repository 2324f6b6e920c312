/*
 * Buys a quotes pack by its uid, the single argument that Parse reads. FakeCall looks up the pack
 * config and tries to spend its purchase price. On success it returns the player's whole wallet
 * plus the bought uid, and OnSuccess then sends that wallet to the wallet system. When Spend
 * refuses, the answer is NotEnoughMoney with failure and no wallet is returned.
 */
using Minovo.Core.Systems.RpcCommandManager;
using SOLVEDEX;
using PBConfig;
using PBGame;
using RPC.Equipment;

namespace SOLVEDEX.Rpc.QuotePacks
{
    public class PurchaseQuotesPackCommand : RpcCommand<PurchaseQuotesPack>, IRpcCommandFake
    {
        protected override void Parse(object[] args)
        {
            base.Parse(args);
            Dto.PackUid = (string)args[0];
        }

        protected override int GetExpectedArgumentsCount()
        {
            return 1;
        }

        protected override void OnSuccess()
        {
            TriggerMessage(new Wallet.WalletMessage(new Wallet.Commands.UpdateWallet(Dto.WalletUpdate)));
        }

        public void FakeCall(AppController app)
        {
            QuotePackConfig quotes = app.Config.GetFromDictionary<QuotePackConfig>(Dto.PackUid);
            PlayerGameManager walletManager = app.PlayerGameManager;
            // A false result from Spend is the only case reported as not enough money.
            bool success = walletManager.Spend(quotes.PurchasePrice);
            if (success)
            {
                IPlayerGame playerGame = walletManager.GetPlayerGame();
                IWalletManager wallet = playerGame.Wallet;
                PBGame.Wallet dto = wallet.GetDto();
                Dto.WalletUpdate = dto;
                Dto.BoughtId = quotes.Uid;
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Success;
                Dto.Error = PurchaseQuotesPackError.PurchaseQuotesPackNoError;
            }
            else
            {
                Dto.Error = PurchaseQuotesPackError.PurchaseQuotesPackNotEnoughMoney;
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Failure;
            }
        }
    }
}
