/*
 * Debug command that carries a full character state at tag 1 and a list of owned character ids at
 * tag 2.
 */
using ProtoBuf;
using RPC.Command;
using System.Collections.Generic;
using PBGame;


namespace RPC.Debug
{
    [ProtoContract]
    public class CharacterDebug : CommandBase
    {
        [ProtoMember(1)]
        public CharacterState characterState { get; set; }

        [ProtoMember(2)]
        public List<string> charactersOwned { get; set; }
        
    }
}
