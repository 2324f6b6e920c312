/*
 * Request for buying a room theme, with an unlock-all flag at tag 2. The reply lists the purchased
 * rooms and returns the wallet at tag 101 and an error at tag 110.
 */
using System.Collections.Generic;
using PBConfig;
using PBGame;
using ProtoBuf;
using RPC.Command;

namespace RPC.Rooms
{
    [ProtoContract]
    public class PurchaseTheme : CommandBase
    {
        [ProtoMember(1)]
        public string ThemeId { get; set; }

        [ProtoMember(2)]
        public bool UnlockAll { get; set; }

        // RESPONSE
        [ProtoMember(100)]
        public List<string> PurchasedRooms { get; set; }

        [ProtoMember(101)]
        public Wallet WalletUpdate { get; set; }

        [ProtoMember(110)]
        public PurchaseThemeError Error { get; set; }
    }
}
