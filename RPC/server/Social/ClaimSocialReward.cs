/*
 * Defines a server message for claiming a social reward, carrying a result kind, an updated
 * wallet, a character reward string and an error code.
 */
using Config;
using PBGame;
using Server;

namespace RPC.Social
{
	public class ClaimSocialReward : ServerMessage
	{
		public ClaimSocialRewardResult RewardResult { get; set; }

		public Wallet UpdatedWallet { get; set; }

		public string CharacterReward { get; set; }

		public SocialRewardError Error { get; set; }
	}

	public enum SocialRewardError
	{
		None,
		CharacterDataError,
		InventoryError,
		UnlockError,
		QuestConditionNotMet,
		QuestDataNotFetched,
		QuestDataGenerationError,
		AlreadyClaimed
	}

	/// <summary>
	/// CharacterReward has value zero, so an unassigned RewardResult reads as CharacterReward.
	/// </summary>
	public enum ClaimSocialRewardResult
	{
		CharacterReward,
		WalletReward
	}
}
