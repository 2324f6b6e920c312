/*
 * Player-game command that unequips one item by id by calling UnequipItem on PlayerGameImpl when
 * executed.
 */
using SOLVEDEX.PlayerGame.Commands;

namespace SOLVEDEX.Rpc.Character
{
    public class UnEquipItem : PlayerGameCommand
    {
        private readonly string _itemId;

        public UnEquipItem(string itemId)
        {
            _itemId = itemId;
        }

        public override void Execute(PlayerGameImpl instance)
        {
            instance.UnequipItem(_itemId);
        }
    }
}
