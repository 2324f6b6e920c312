/*
 * Player-game command that stores an item id and an amount and, when executed, adds that amount of
 * the item to the given PlayerGameImpl's inventory.
 */
using SOLVEDEX.PlayerGame.Commands;

namespace SOLVEDEX.Rpc.Character
{
    public class AddItemToInventory : PlayerGameCommand
    {
        private readonly string _itemId;
        private readonly int _amount;

        public AddItemToInventory(string itemId, int amount)
        {
            _itemId = itemId;
            _amount = amount;
        }

        public override void Execute(PlayerGameImpl instance)
        {
            instance.AddItemToInventory(_itemId, _amount);
        }
    }
}
