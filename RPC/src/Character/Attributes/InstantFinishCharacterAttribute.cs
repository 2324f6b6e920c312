/*
 * Describes one instant-finish call on a character attribute as a single protobuf-net message. The
 * client sets the character id and attribute type under tags 1 and 2, and the reply fields sit at
 * tags 100 to 104, so both directions of the call share one type.
 */
using ProtoBuf;
using RPC.Command;
using PBGame;
using PBConfig;

namespace RPC.Character.Attributes
{
    [ProtoContract]
    public class InstantFinishCharacterAttribute: CommandBase
    {
        // REQUEST
        [ProtoMember(1)]
        public string CharacterUid { get; set; }

        [ProtoMember(2)]
        public CharacterAttributeType AttributeType { get; set; }

        // RESPONSE
        [ProtoMember(100)]
        public CharacterAttributesState AttributeResponse { get; set; }

        [ProtoMember(101)]
        public Wallet WalletUpdate { get; set; }

        [ProtoMember(102)]
        public Rewards CompletionBonus { get; set; }

        [ProtoMember(103)]
        public Price Price { get; set; }

        [ProtoMember(104)]
        public InstantFinishCharacterAttributeError Error { get; set; }
    }
}
