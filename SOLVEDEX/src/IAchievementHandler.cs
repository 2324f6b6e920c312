using PBConfig;
using SOLVEDEX;

/// <summary>
/// Evaluates one achievement's state (created per config by AchievementsManager.Create).
/// </summary>
public interface IAchievementHandler
{
    AchievementsConfig Config { get; }

    void Evaluate(AppController appController, bool ofAction);
}
