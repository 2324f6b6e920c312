/*
 * Request and reply for a skin purchase. The request names the skin, the character and a family at
 * tags 1, 2 and 5. The reply returns the bought skin and family at tags 103 and 104, beside the
 * wallet and the error at 101 and 102.
 */
using ProtoBuf;
using RPC.Command;
using PBGame;

namespace RPC.Character
{
    [ProtoContract]
    public class PurchaseSkin: CommandBase
    {
        // REQUEST
        [ProtoMember(1)]
        public string SkinUid { get; set; }

         [ProtoMember(2)]
        public string CharacterUid { get; set; }

        [ProtoMember(5)]
        public string CharacterFamily { get; set; }
        
        // RESPONSE
        [ProtoMember(101)]
        public Wallet WalletUpdate{ get; set; }

        [ProtoMember(102)]
        public PurchaseSkinError Error { get; set; }

        [ProtoMember(103)]
        public string BoughtSkinUid { get; set; }

        [ProtoMember(104)]
        public string BoughtCharacterFamily { get; set; }
    }
}
