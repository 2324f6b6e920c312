/*
 * Static lookups over game categories and modes: player caps, whether bots may fill a mode, and
 * auto-start timer arrays from config.
 */
using System;
using UnityEngine;
using PBConfig;

namespace SOLVEDEX
{
	public class GameModeConfigHelper
	{
		public GameModeConfigHelper ()
		{
		}


		public static byte GetMaxPlayersCount (SOLVEDEX.GameCategory gameCategory)
		{
			switch (gameCategory)
			{
				case SOLVEDEX.GameCategory.OneVsOne:   				 return   2;
				case SOLVEDEX.GameCategory.PlayerVsPlayer:  			 return   4;
				// None shares the 6-player cap with TeamVsTeam. Any other category throws.
				case SOLVEDEX.GameCategory.None:
				case SOLVEDEX.GameCategory.TeamVsTeam:   			 return   6;
				default:	throw   new   Exception ("This game category is not supported to play");
			}
		}
			


		public static bool BotsPossibleForGameMode (SOLVEDEX.GameMode gameMode)
		{
			switch (gameMode)
			{
				// Only these four modes allow bots; every other mode returns false.
				case SOLVEDEX.GameMode.LastManStanding:
				case SOLVEDEX.GameMode.HotPotato:
				case SOLVEDEX.GameMode.Deathmatch:
				case SOLVEDEX.GameMode.TeamCaptureTheFlag: 	return   true;
				default:				return   false;
			}
		}


		public static int[] GetAutoStartTimes (GameCategoryConfig gameCategoryConfig, GameCategory gameCategory)
		{
			int[] times = null;
			switch (gameCategory)
			{
				case GameCategory.OneVsOne:   				times = gameCategoryConfig.OneVersusOne.AutoStartTimers;   				 break;
				case GameCategory.PlayerVsPlayer:  			times = gameCategoryConfig.PlayerVersusPlayer.AutoStartTimers;  			 break;
				case GameCategory.TeamVsTeam:   			times = gameCategoryConfig.TeamVersusTeam.AutoStartTimers;   		     break;
			}

			// Fallback when the category has no branch above, as with None, or when its configured
			// array is null. In that case five timers of 3 are used and a warning is logged.
			if (times == null)
			{
				times = new int[] { 3, 3, 3, 3, 3 };
				Debug.LogWarningFormat ("Could not find auto start timers for game category {0}, defaults are set", gameCategory);
			}
			return times;
		}

	}
}
