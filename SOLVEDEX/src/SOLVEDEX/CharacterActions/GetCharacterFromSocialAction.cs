/*
 * Character action for characters obtained through social rewards. Execute plays the select sound
 * and opens the social screen, then resolves at once rather than waiting for the player to get the
 * character there.
 */
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using Minovo.Core.Systems.RpcCommandManager;
using MinoVo;
using RSG;

namespace SOLVEDEX.CharacterActions
{
    public class GetCharacterFromSocialAction : CharacterActionBase
    {
        public GetCharacterFromSocialAction(AppController appController, Character character)
        {
            IsInvitingAction = true;
            AppController = appController;
            Character = character;
            Name = appController.LocalizationManager.getLocalizedText("GET_UPPER");
            Description = appController.LocalizationManager.getLocalizedText("GET_INVITE_DESC");
        }

        public override IPromise Execute()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
            AppController.ScreensManager.ShowScreen(new SocialScreenParams());
            return Promise.Resolved();
        }
    }
}
