/*
 * Response-only command for a social reward claim. The reply carries a result value, the updated
 * wallet, a character reward id as a string and an error.
 */
using PBConfig;
using PBGame;
using ProtoBuf;
using RPC.Command;

namespace RPC.Social
{
    [ProtoContract]
    public class ClaimSocialReward : CommandBase
    {
        [ProtoMember(100)]
        public ClaimSocialRewardResult RewardResult { get; set; }

        [ProtoMember(101)]
        public Wallet UpdatedWallet { get; set; }

        [ProtoMember(102)]
        public string CharacterReward { get; set; }

        [ProtoMember(103)]
        public SocialRewardError Error { get; set; }
    }
}
