/*
 * SocialRewardError reports a failed social reward claim. ClaimSocialRewardResult names the reward
 * kind as 0 none, 1 wallet or 2 character.
 */
using ProtoBuf;
using RPC.Command;
using PBGame;

namespace RPC.Social
{
    public enum SocialRewardError
    {
        SocialRewardErrorNoError = 0,
        SocialRewardErrorConditionIncomplete,
    }

    public enum ClaimSocialRewardResult
    {
        SocialRewardNone = 0,
        SocialRewardWallet,
        SocialRewardCharacter,
    }
}
