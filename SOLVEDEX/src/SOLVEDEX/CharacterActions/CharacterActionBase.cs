/*
 * Defines the actions a character screen can offer for a character. Each constructor fills a
 * localized Name and Description from the character's current state, and Execute carries out the
 * action as a promise. Selecting and successfully buying both store the character uid as the
 * account profile's skin and ask the profile manager to update. Buying and renting go through RPC
 * commands, and the other actions resolve at once after playing a sound, showing text or opening a
 * screen.
 */
using Assets.GameAssets.Scripts.Context.Audio;
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using SOLVEDEX;
using SOLVEDEX.Rpc.Character;
using Minovo.Core.Extensions.Unity;
using RpcCommandManager = Minovo.Core.Systems.RpcCommandManager;
using UnityEngine;
using System.Linq;

using RPC.Character;
using RSG;

namespace SOLVEDEX.CharacterActions
{
    /// <summary>
    /// Subclasses set the text and IsInvitingAction in their constructors. Refresh does nothing
    /// unless overridden.
    /// </summary>
    public abstract class CharacterActionBase
    {
        public bool IsInvitingAction { get; protected set; }
        public string Name { get; protected set; }
        public string Description { get; protected set; }

        protected AppController AppController;
        /// <summary>
        /// Set by every constructor except EmptyCharacterAction's, which leaves it null.
        /// </summary>
        public Character Character;


        public abstract IPromise Execute();

        protected CharacterActionBase()
        {

        }

        public virtual void Refresh()
        {

        }
    }
    
    public class EmptyCharacterAction : CharacterActionBase
    {
        public EmptyCharacterAction(AppController appController)
        {
            AppController = appController;
            Name = "EMPTY";
            Description = string.Empty;
        }

        public override IPromise Execute()
        {
            AppController.TriggerMessage(new Popup.PopupMessage(new Popup.Commands.FloatingText(Name)));
            return Promise.Resolved();
        }
    }

    public class LockedCharacterAction: CharacterActionBase
    {
        public LockedCharacterAction(AppController appController, Character character)
        {
            AppController = appController;
            Character = character;
            Name = appController.LocalizationManager.getLocalizedText("LOCKED");

            // LockReason only returns ByLevel or ByCharCount when IsLocked is true, because both
            // check the same conditions. Description is the localized text followed by the
            // required number, for example the level.
            if (character.IsLocked)
            {
                switch (character.LockReason)
                {
                    case CharacterLockReason.ByLevel:
                        Description = appController.LocalizationManager.getLocalizedText("CHAR_LOCKED_BY_LEVEL") + " " + character.RequiredLevel;
                        break;
                    case CharacterLockReason.ByCharCount:
                        Description = appController.LocalizationManager.getLocalizedText("CHAR_LOCKED_BY_CHAR_COUNT") + " " + character.RequiredCharCount;
                        break;
                }
            }
            else
            {
                Debug.LogError("Lock reason is not found");
            }
        }

        public override IPromise Execute()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
            AppController.PopupManager.SpawnFloatingText("Locked!", Color.white, null, .5f);
            return Promise.Resolved();
        }
    }
    
    public class SelectedCharacterAction : CharacterActionBase
    {
        public SelectedCharacterAction(AppController appController, Character character)
        {
            AppController = appController;
            Character = character;

            // Maxed-out takes precedence over retired, and both take precedence over plain owned.
            var ownedText = character.IsComplete ? "CHAR_MAXEDOUT" : character.IsRetired? "CHAR_RETIRED" : "CHARACTERSELECT_OWNED";
            Name = appController.LocalizationManager.getLocalizedText("CHAR_SELECTED");
            // For a character that is neither owned nor free, Description is empty.
            Description = character.IsOwned ? appController.LocalizationManager.getLocalizedText(ownedText) : character.IsFreeOfPrice? appController.LocalizationManager.getLocalizedText("CHAR_ISFREE") : string.Empty;
        }

        public override IPromise Execute()
        {
            CharacterContext.SendPlayMessage(CharacterContext.SoundType.Select);
            return Promise.Resolved();
        }
    }
    
    public class SelectCharacterAction : CharacterActionBase
    {
        public SelectCharacterAction(AppController appController, Character character)
        {
            IsInvitingAction = true;
            AppController = appController;
            Character = character;

            var ownedText = character.IsComplete ? "CHAR_MAXEDOUT" : character.IsRetired ? "CHAR_RETIRED" : "CHARACTERSELECT_OWNED";
            Name = appController.LocalizationManager.getLocalizedText("CHAR_SELECT");
            Description = character.IsOwned ? appController.LocalizationManager.getLocalizedText(ownedText) : character.IsFreeOfPrice ? appController.LocalizationManager.getLocalizedText("CHAR_ISFREE") : string.Empty;
        }

        public override IPromise Execute()
        {
            CharacterContext.SendPlayMessage(CharacterContext.SoundType.Select);

            var accountManager = AppController.AccountManager;
            
            // The profile is only written and pushed when the chosen uid differs from the current
            // skin.
            if (accountManager.JKOProfile.skin != Character.Uid)
            {
                accountManager.JKOProfile.skin = Character.Uid;
                accountManager.ProfileManager.UpdateLocalUserProfileIfNeeded();
            }
            
            return Promise.Resolved();
        }
    }

	public class GetBuyCharacterAction : CharacterActionBase
	{
		public GetBuyCharacterAction(AppController appController, Character character)
		{
			IsInvitingAction = true;
			AppController = appController;
			Character = character;
			
			Name = appController.LocalizationManager.getLocalizedText("BUY_UPPER");
			Description = character.BuyPrice.ToTextPicString();
		}

		public override IPromise Execute()
		{
			var buy = Character.BuyPrice;
			// Rejects with a null exception, and no command is sent.
			if (buy == null)
			{
				Debug.LogErrorFormat("No price found for character {0}",Character.Uid);
				return Promise.Rejected(null);
			}
			// On a success response it plays the select sound and stores the uid as the profile
			// skin, as SelectCharacterAction does. Any other response only skips those steps.
			return RpcCommandManager.RpcCommands.Send<PurchaseCharacterCommand>(Character.Uid)
				.Then(response => {
					if (response.IsSuccess()) {
						CharacterContext.SendPlayMessage(CharacterContext.SoundType.Select);
						var accountManager = AppController.AccountManager;
            
						if (accountManager.JKOProfile.skin != Character.Uid)
						{
							accountManager.JKOProfile.skin = Character.Uid;
							accountManager.ProfileManager.UpdateLocalUserProfileIfNeeded();
						}
					}
				})
				.AsPromise();
		}
	}

	public class RentedCharacterAction : CharacterActionBase
	{
		public RentedCharacterAction(AppController appController, Character character)
		{
			AppController = appController;
			Character = character;
			Name = appController.LocalizationManager.getLocalizedText("CHAR_RENTED_UPPER");
			Description = appController.LocalizationManager.getLocalizedText("CHAR_RENTED_PLAY_MATCH");
		}

		public override IPromise Execute()
		{							
			CharacterContext.SendPlayMessage(CharacterContext.SoundType.Select);
			// Rented characters lead straight to arena selection.
			AppController.ScreensManager.ShowScreen(new ArenaSelectionScreenParams());
			return Promise.Resolved();
		}
	}

	public class RentCharacterAction : CharacterActionBase
	{
		public RentCharacterAction(AppController appController, Character character)
		{
			AppController = appController;
			Character = character;
			
			Name = appController.LocalizationManager.getLocalizedText("RENT_UPPER");
			Description = character.RentPrice.ToTextPicString();
		}

		public override IPromise Execute()
		{
			// Only sends the rent command. No local state is changed here.
			return RpcCommandManager.RpcCommands.Send<RentCharacterCommand>(Character.Uid).AsPromise();
		}
	}

	public class GetCharacterFromGachaAction : CharacterActionBase
	{
		public GetCharacterFromGachaAction(AppController appController, Character character)
		{
			IsInvitingAction = true;
			AppController = appController;
			Character = character;

			Name = appController.LocalizationManager.getLocalizedText("GET_UPPER");
			// The gacha name forms the key, so a rare character gets the SILVER icon text followed
			// by the text for "SILVER_LOCKER_ROLL".
			Description = character.GachaType.ToTextPicString() + appController.LocalizationManager.getLocalizedText(character.GachaType + "_LOCKER_ROLL");
		}

		public override IPromise Execute()
		{
			GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
			// Opens the gacha screen for the grade's gacha type instead of buying directly.
			AppController.ScreensManager.ShowScreen(new GachaScreenParams(Character.GachaType));
			return Promise.Resolved();
		}
	}

}
