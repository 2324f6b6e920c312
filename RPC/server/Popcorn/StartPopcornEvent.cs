/*
 * Defines a server message that answers a popcorn event start with the step prizes, an end time
 * held as a double, and an error code.
 */
using Config;
using PBGame;
using Server;
using System.Collections.Generic;

namespace RPC.Popcorn
{
	public class StartPopcornEvent : ServerMessage
	{
		public List<PBPopcornPrize> StepsReward { get; set; }

		public double EndTime { get; set; }

		public StartPopcornEventError Error { get; set; }
	}

	public enum StartPopcornEventError
	{
		/// <summary>
		/// None has value zero, so an unassigned Error reads as None.
		/// </summary>
		None,
		ChronalStreamActive,
		PopcornEventAlreadyStarted,
		CharacterAddonSlotUnavailable,
		CharacterEpochNotFound,
		DataNotFetched,
		PopcornEventNotActive,
		CollectionError,
		GemsExhausted,
		MaxCharacters
	}
}
