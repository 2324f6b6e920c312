using PBGame;

/// <summary>
/// Keeps an achievement's state between sessions (see JsonAchievementCache).
/// </summary>
public interface IAchievementStateCache
{
    void DeserializeState(AchievementsState state);

    void SerializeState(AchievementsState state);
}
