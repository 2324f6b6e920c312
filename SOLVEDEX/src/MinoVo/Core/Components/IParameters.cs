namespace Minovo.Core.Components
{
    /// <summary>
    /// Named values read by the audio system (see Parameters).
    /// </summary>
    public interface IParameters
    {
        string GetString(string paramName);
        bool GetBool(string paramName);
        bool HasBool(string paramName);
    }
}
