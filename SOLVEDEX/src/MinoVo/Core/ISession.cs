namespace MinoVo.Core
{
    /// <summary>
    /// The analytics session (implemented by AnalyticsSession).
    /// </summary>
    public interface ISession
    {
        string GetSessionId();
    }
}
