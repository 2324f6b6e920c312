namespace SOLVEDEX.Wallet.Commands
{
    /// <summary>
    /// Replaces the client's wallet with the one the server returned.
    /// </summary>
    public class UpdateWallet : WalletCommand
    {
        private readonly PBGame.Wallet _newWallet;

        public UpdateWallet(PBGame.Wallet newWallet)
        {
            _newWallet = newWallet;
        }

        public override void Execute(WalletManager instance)
        {
            instance.UpdateProtobuf(_newWallet);
        }
    }
}
