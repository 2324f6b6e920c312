/*
 * Defines a server message that reports an instant upgrade of one character's attribute. It
 * carries the updated attribute state, wallet, completion bonus, price and an error code.
 */
using Config;
using PBConfig;
using PBGame;
using Server;

namespace RPC.Character.Attributes
{
	public class InstantUpgradeCharacterAttribute : ServerMessage
	{
		public string CharacterUid { get; set; }

		public CharacterAttributeType AttributeType { get; set; }

		public CharacterAttributesState AttributeResponse { get; set; }

		public Wallet WalletUpdate { get; set; }

		public Rewards CompletionBonus { get; set; }

		public Price Price { get; set; }

		public InstantUpgradeAttributeError Error { get; set; }
	}

	/// <summary>
	/// None is the first member and so has value zero; a message whose Error is never assigned
	/// reports None.
	/// </summary>
	public enum InstantUpgradeAttributeError
	{
		None,
		ConfigurationMissing,
		LibraryAPIError,
		AttributeLibraryNotAvailable,
		NoWallet,
		NoPurchase,
		CharacterNotFound,
		AttributeNotFound,
		AttributeTrackerMissing,
		AttributeAlreadyMaxed,
		CannotAfford,
		GenerationQuarantine
	}
}
