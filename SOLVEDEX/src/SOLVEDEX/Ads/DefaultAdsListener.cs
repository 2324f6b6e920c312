using MinoVo.Core.Ads;
using UnityEngine;

namespace SOLVEDEX.Ads
{
    /// <summary>
    /// The app's own listener of every ad placement: logs what the ad networks report.
    /// </summary>
    public class DefaultAdsListener : IAdsListener
    {
        public DefaultAdsListener(AppController appController)
        {
        }

        public void OnLoaded(IAdsPlacement placement, IAdsRequestResult result)
        {
            if (!result.Success)
            {
                Debug.LogWarningFormat("Ad {0} not loaded: {1}", placement.Name, result.Description);
            }
        }

        public void OnStarted(IAdsPlacement placement) { }

        public void OnShown(IAdsPlacement placement, IAdsRequestResult result) { }

        public void OnDismissed(IAdsPlacement placement) { }

        public void OnRewarded(IAdsPlacement placement, string currency, double amount)
        {
            Debug.LogFormat("Ad {0} rewarded {1} {2}", placement.Name, amount, currency);
        }

        public void OnPreLoading(IAdsPlacement placement) { }

        public void OnPreLoadingFinished(IAdsPlacement placement) { }
    }
}
