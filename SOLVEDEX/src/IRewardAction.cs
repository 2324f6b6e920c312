using System.Collections.Generic;
using PBConfig;
using SOLVEDEX;

/// <summary>
/// One entry of an achievement's RewardAction JSON: read from its data, then paid out.
/// </summary>
public interface IRewardAction
{
    void Evaluate(AppController appController, AchievementsConfig config);

    void Deserialize(IDictionary<string, object> data);
}
