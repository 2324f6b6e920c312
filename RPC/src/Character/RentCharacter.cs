/*
 * Request and reply for renting a character. Only the character id goes up at tag 1, and the reply
 * brings back the character state, the rent price, the wallet and an error at tags 100 to 103.
 */
using ProtoBuf;
using RPC.Command;
using PBConfig;
using PBGame;

namespace RPC.Character
{
    [ProtoContract]
    public class RentCharacter: CommandBase
    {
        // REQUEST
        [ProtoMember(1)]
        public string CharacterUid { get; set; }

        // RESPONSE
        [ProtoMember(100)]
        public CharacterState CharacterResponse { get; set; }

        [ProtoMember(101)]
        public Price RentPrice { get; set; }

        [ProtoMember(102)]
        public Wallet WalletUpdate { get; set; }
        
        [ProtoMember(103)]
        public RentCharacterError Error { get; set; }
    }
}
