namespace SOLVEDEX.Wallet.Commands
{
    /// <summary>
    /// A change applied to the wallet through a WalletMessage.
    /// </summary>
    public abstract class WalletCommand
    {
        public abstract void Execute(WalletManager instance);
    }
}
