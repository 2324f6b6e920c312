/*
 * Social reward that grants a character. Its uid comes from the config's "uid" entry; without one,
 * an error is logged and the uid stays null. Receiving the reward adds the character to the player
 * game and then raises the received event. Processing does nothing.
 */
using PBConfig;

namespace SOLVEDEX
{
    public class SocialCharacterReward : SocialReward
    {
        public string CharacterUid { get; private set; }

        public SocialCharacterReward(SocialRewardConfig config): base(config)
        {
            string characterValue;
            if(config.Reward.TryGetValue("uid", out characterValue))
            {
                CharacterUid = characterValue;
            }
            else
            {
                UnityEngine.Debug.LogErrorFormat("character uid was not found for social reward {0}", config.Uid);
            }
        }

        public override void ProcessReward(AppController appController)
        {

        }

        public override void RecieveReward(AppController appController)
        {
            appController.PlayerGameManager.GetPlayerGame().AddCharacter(CharacterUid);
            RaiseEvent();
        }
    }
}
