/*
 * Command that raises one attribute of one character. It stores the character id and attribute
 * type and calls the manager's InstantCharacterAttrUpgrade when executed; an unknown character id
 * is logged there and ignored.
 */
using RPC.Character;

namespace SOLVEDEX.CharacterSystem.Commands
{
    public class InstantUpgradeCharAttr : CharacterManagerCommand
    {
        private readonly string _characterId;
        private readonly CharacterAttributeType _attributeType;

        public InstantUpgradeCharAttr(string characterId, CharacterAttributeType attributeType)
        {
            _characterId = characterId;
            _attributeType = attributeType;
        }

        public override void Execute(CharactersManager instance)
        {
            instance.InstantCharacterAttrUpgrade(_characterId, _attributeType);
        }
    }
}
