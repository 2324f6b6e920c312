/*
 * Defines a server message that reports a refresh of one character attribute. It carries the
 * character's state, an upgrade flag, a completion bonus and an error code.
 */
using Config;
using PBGame;
using Server;

namespace RPC.Character.Attributes
{
	public class RefreshCharacterAttribute : ServerMessage
	{
		public string CharacterUid { get; set; }

		public CharacterAttributeType AttributeType { get; set; }

		public CharacterState CharacterState { get; set; }

		public bool HasAttributeUpgraded { get; set; }

		public Rewards CompletionBonus { get; set; }

		public RefreshCharacterAttributeError Error { get; set; }
	}

	/// <summary>
	/// None has value zero and is the default for an unset Error.
	/// </summary>
	public enum RefreshCharacterAttributeError
	{
		None,
		ConfigurationMissing,
		LibraryAPIError,
		AttributeLibraryNotAvailable,
		CharacterNotFound,
		AttributeNotFound,
		AttributeNotMaxed
	}
}
