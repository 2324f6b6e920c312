using System;
using RSG;

namespace MinoVo.Core.Ads
{
    /// <summary>
    /// A rewarded video placement: preload, show, and the reward's analytics data.
    /// </summary>
    public interface IAdsPlacement
    {
        string Name { get; }
        string Currency { get; }
        void Preload();
        bool IsReady();
        void Show();
        IPromise<IAdsRequestResult> ShowAsync();
        void ShowIf(Func<bool> predicate);
        void SetAnalyticsInfo(string rewardType, int rewardAmount, int videoRank);
        AnalyticsInfo GetAnalyticsInfo();
    }
}
