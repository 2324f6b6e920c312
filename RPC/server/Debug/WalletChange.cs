/*
 * Defines a debug server message that carries only a new wallet.
 */
using Config;
using PBGame;
using Server;

namespace RPC.Debug
{
	public class WalletChange : ServerMessage
	{
		public Wallet NewWallet { get; set; }
	}
}
