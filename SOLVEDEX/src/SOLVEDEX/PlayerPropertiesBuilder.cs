using System.Linq;
using ExitGames.Client.Photon;
using Newtonsoft.Json;
using UnityEngine;

namespace SOLVEDEX
{
	/// <summary>
	/// Builds the custom properties of the local player for a Photon room.
	/// We want to pass params based on build character
	/// Sprite id
	/// skin id
	/// power ups, etc
	/// </summary>
	public class PlayerPropertiesBuilder
	{
		private AppController appController;

		private PlayerPropertiesBuilder(AppController appController)
		{
			this.appController = appController;

			var accManager = appController.AccountManager;
			var jkoProfile = accManager.JKOProfile;
			var characterManager = appController.PlayerGameManager;
			var playerGame = characterManager.GetPlayerGame();

			result = new Hashtable
			{
				{"s", characterManager.ActiveCharacter},
				{"so", appController.CharactersManager.ActiveCharacter.OverridedSkin},
				{"av", jkoProfile.avatar},
				{"isr", appController.CharactersManager.ActiveCharacter.IsRetired},
				{"t", appController.CharactersManager.ActiveCharacter.TierNumber},
				{"r", jkoProfile.rank},
				{"l", playerGame.CurrentLevel},
				{"c", accManager.LocalUser.Uid},
				{"cw", jkoProfile.consecutiveWins},
				{"q", jkoProfile.quoteId},
				{"ga", playerGame.GetGangFriendsCount()},
				{"fj", appController.UserSettings.FlexibleJump},
				{"rsq", appController.LevelManager.SelectedRoomSequenceId}
			};
			
			foreach (var prop in result)
			{
				Debug.LogFormat("<color=orange>PROP_BUILDER: property added: {0} {1}</color>", prop.Key, prop.Value);
			}
		}
		
		public static PlayerPropertiesBuilder Start(AppController appController)
		{
			return new PlayerPropertiesBuilder(appController);
		}

		// Adds all the powerups we have ("pup0" - "pupN")
		// N could be different for each player so it should be dynamically build
		public PlayerPropertiesBuilder AddPowerups()
		{
			var playerGame = appController.PlayerGameManager.GetPlayerGame();
			var activeAbilities = appController.CharactersManager.ActiveCharacter.SpecialAbilities
				.Where(ability => ability != null && !ability.IsLocked)
				.Select(ability => ability.AbilityItemConfg);

			var equipment = playerGame.Equipment.Select(item => item.Uid);
			var specials = activeAbilities.Select(item => item.Uid);	

			var counter = 0;
			foreach (var item in equipment.Concat(specials).Distinct())
			{
				var key = "pup" + counter;
				result.Add(key, item);
					
				Debug.LogFormat("<color=orange>PROP_BUILDER: powerup added: {0} {1}</color>", key, item);
				counter++;
			}

			return this;
		}

		// Adds character in-game progress: current skills stats
		public PlayerPropertiesBuilder AddCharacterProps()
		{
			var character = appController.CharactersManager.ActiveCharacter;
			var props = character.GetInGameProps();
			var serializedProps = JsonConvert.SerializeObject(props);
			var key = "cprop";
			
			result.Add(key, serializedProps);
				
			Debug.LogFormat("<color=orange>PROP_BUILDER: character props added: {0} {1}</color>", key, serializedProps);
			return this;
		}
		
		public Hashtable GetResult()
		{
			return result;
		}
		
		private Hashtable result;
	}
}
