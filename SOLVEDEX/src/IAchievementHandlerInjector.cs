using PBConfig;

/// <summary>
/// Lets AchievementsManager hand the config to a handler it created by reflection.
/// </summary>
public interface IAchievementHandlerInjector
{
    AchievementsConfig AchievementsConfig { set; }
}
