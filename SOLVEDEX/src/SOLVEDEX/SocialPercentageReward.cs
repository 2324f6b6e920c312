/*
 * Social reward that holds a percentage read from the config's "value" entry. A missing entry logs
 * an error and leaves Percent at 0. Each new instance takes the shared counter as its Index and
 * increments it, and the finalizer decrements the counter. Receiving the reward only raises the
 * received event.
 */
using System.Globalization;
using PBConfig;

namespace SOLVEDEX
{
    public class SocialPercentageReward : SocialReward
    {
        private static int _counter = 0;

        public float Percent { get; private set; }
        public int Index { get; private set; }

        public SocialPercentageReward(SocialRewardConfig config): base(config)
        {
            Index = _counter;
            _counter++;
            string percentString;
            if(config.Reward.TryGetValue("value", out percentString))
            {
                // Invariant culture makes "12.5" parse as 12.5 whatever the device locale.
                Percent = float.Parse(percentString, CultureInfo.InvariantCulture);
            }
            else
            {
                UnityEngine.Debug.LogErrorFormat("percent value was not found for social reward {0}", config.Uid);
            }
        }

        ~SocialPercentageReward()
        {
            _counter--;
        }

        public override void ProcessReward(AppController appController)
        {
            
        }

        public override void RecieveReward(AppController appController)
        {
            RaiseEvent();
        }
    }
}
