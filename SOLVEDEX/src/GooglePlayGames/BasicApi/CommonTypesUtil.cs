/*
 * Classifies games-service response statuses: a positive underlying integer value counts as
 * success.
 */
namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Utility class for common types.
    /// </summary>
    public class CommonTypesUtil
    {
        public static bool StatusIsSuccess(ResponseStatus status)
        {
            return ((int)status) > 0;
        }

    }
}
