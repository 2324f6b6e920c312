/*
 * Player-game command that removes a given amount of one item from inventory, passing both values
 * unchanged to PlayerGameImpl when executed.
 */
using SOLVEDEX.PlayerGame.Commands;
using PBConfig;

namespace SOLVEDEX.Rpc.Character
{
    public class RemoveItemFromInventory : PlayerGameCommand
    {
        private readonly string _itemId;
        private readonly int _amount;

        public RemoveItemFromInventory(string itemId, int amount)
        {
            _itemId = itemId;
            _amount = amount;
        }

        public override void Execute(PlayerGameImpl instance)
        {
            instance.RemoveItemFromInventory(_itemId, _amount);
        }
    }
}
