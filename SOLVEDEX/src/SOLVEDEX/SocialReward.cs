/*
 * Base for social rewards that unlock at a friend count, built from a reward config.
 * ConstructReward is the factory. It reads the config's "type" entry, creates the matching
 * subclass and stores the type on it. A missing or unknown type is logged and yields null.
 * Subclasses call RaiseEvent when they are received, which notifies RewardRecievedEvent listeners.
 */
using System;
using PBConfig;

namespace SOLVEDEX
{
    public abstract class SocialReward
    {
        public event Action<SocialReward> RewardRecievedEvent;

        public string UID { get; private set; }
        public string Type { get; private set; }
        public string Image { get; private set; }
        /// <summary>
        /// The base sets this from the config, and subclasses may change it through the protected
        /// setter.
        /// </summary>
        public int RequiredFriends { get; protected set; }

        protected SocialReward(SocialRewardConfig config)
        {
            UID = config.Uid;
            Image = config.Image;
            RequiredFriends = config.RequiredFriends;
        }

        public abstract void ProcessReward(AppController appController);
        public abstract void RecieveReward(AppController appController);

        protected void RaiseEvent()
        {
            RewardRecievedEvent.SafeInvoke(this);
        }

        public static SocialReward ConstructReward(SocialRewardConfig config)
        {
            SocialReward result = null;
            if (config.Reward.ContainsKey("type"))
            {
                string typeValue = config.Reward["type"];
                switch (typeValue)
                {
                    case "character":
                        result = new SocialCharacterReward(config);
                        break;
                    case "coins_extra_percent":
                        result = new SocialPercentageReward(config);
                        break;
                    case "currency_reward":
                        result = new SocialCurrencyReward(config);
                        break;
                    default:
                        UnityEngine.Debug.LogErrorFormat("Type value not found for social reward {0}", config.Uid);
                        break;
                }
                // Type is set only here, so a reward built directly through a subclass constructor
                // keeps a null Type.
                if (result != null)
                {
                    result.Type = typeValue;
                }
            }
            else
            {
                UnityEngine.Debug.LogErrorFormat("Type for reward {0} is not specified", config.Uid);
            }
            return result;
        }
    }
}
