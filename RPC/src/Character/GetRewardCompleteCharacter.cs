/*
 * Request and reply for the completion-reward claim. The character id is sent at tag 1 and
 * returned in its own field at tag 100, next to the wallet and the error.
 */
using ProtoBuf;
using PBGame;
using RPC.Command;

namespace RPC.Character
{
    [ProtoContract]
    public class GetRewardCompleteCharacter: CommandBase
    {
        [ProtoMember(1)]
        public string RequestCharacterUid { get; set; }
        
        [ProtoMember(100)]
        public string ResponseCharacterUid { get; set; }
        
        [ProtoMember(101)]
        public Wallet WalletUpdate { get; set; }

        [ProtoMember(102)]
        public GetRewardCompleteCharacterError Error { get; set; }
    }
}
