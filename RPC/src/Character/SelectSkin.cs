/*
 * Request for choosing a skin on a character, with the skin and character ids at tags 1 and 2. The
 * only reply field is the error at tag 101.
 */
using ProtoBuf;
using RPC.Command;
using PBGame;

namespace RPC.Character
{
    [ProtoContract]
    public class SelectSkin: CommandBase
    {
        // REQUEST
        [ProtoMember(1)]
        public string SkinUid { get; set; }

         [ProtoMember(2)]
        public string CharacterUid { get; set; }

        // RESPONSE
        [ProtoMember(101)]
        public SelectSkinError Error { get; set; }
    }
}
