/*
 * Buys the rooms of a visual theme, given a theme id and an unlock-all flag. FakeCall first builds
 * the list of room uids to unlock, then spends the matching price. On success the response carries
 * the wallet and that list. OnSuccess sends only the wallet on to the wallet system.
 */
using System.Collections.Generic;
using Minovo.Core.Systems.RpcCommandManager;
using SOLVEDEX;
using PBConfig;
using RPC.Rooms;
using PBGame;
using System.Linq;

namespace SOLVEDEX.Rpc.Room
{
    public class PurchaseThemeCommand : RpcCommand<PurchaseTheme>, IRpcCommandFake
    {
        protected override void Parse(object[] args)
        {
            base.Parse(args);
            Dto.ThemeId = (string)args[0];
            Dto.UnlockAll = (bool)args[1];
        }

        protected override int GetExpectedArgumentsCount()
        {
            return 2;
        }

        protected override void OnSuccess()
        {
            TriggerMessage(new Wallet.WalletMessage(new Wallet.Commands.UpdateWallet(Dto.WalletUpdate)));
        }
        public void FakeCall(AppController app)
        {
            List<string> purchaseList = null;

            // Without UnlockAll, the rooms are those of this theme in the game category of its
            // first room. With it, they are the rooms of every theme that shares this theme's
            // name.
            if (!Dto.UnlockAll)
            {
                purchaseList = app.ArenaRoomManager
                    .GetAllRoomsForThemeInCategory(Dto.ThemeId, app.ArenaRoomManager.GetFirstRoomForTheme(Dto.ThemeId).GameCategory)
                    .Select(r => r.Uid)
                    .ToList();
            }
            else
            {
                purchaseList = app.ArenaRoomManager
                    .GetAllRoomsForThemes(app.VisualThemeManager.ThemesForName(app.VisualThemeManager.ThemeById(Dto.ThemeId).Name))
                    .Select(r => r.Uid)
                    .ToList();
            }



            PlayerGameManager walletTransactionManager = app.PlayerGameManager;
            // The price follows the same flag: UnlockAllPrice with the flag, UnlockPrice without
            // it. The room list is built even when spending then fails, but it is returned only on
            // success.
            bool success = walletTransactionManager.Spend(Dto.UnlockAll ? app.VisualThemeManager.ThemeById(Dto.ThemeId).UnlockAllPrice : app.VisualThemeManager.ThemeById(Dto.ThemeId).UnlockPrice);
            if (success)
            {
                IPlayerGame playerGame = walletTransactionManager.GetPlayerGame();
                IWalletManager wallet = playerGame.Wallet;
                PBGame.Wallet dto = wallet.GetDto();
                Dto.WalletUpdate = dto;
                Dto.PurchasedRooms = purchaseList;
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Success;
                Dto.Error = PurchaseThemeError.PurchaseThemeNoError;
            }
            else
            {
                Dto.Error = PurchaseThemeError.PurchaseThemeNotEnoughMoney;
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Failure;
            }
        }
    }
}
