/// <summary>
/// Events the game reports to Adjust; AdjustWrapper maps each to the platform's event token.
/// </summary>
public enum AdjustEventType
{
    TUTORIAL_END,
    REVENUE
}
