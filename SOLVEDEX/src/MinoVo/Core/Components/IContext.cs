namespace Minovo.Core.Components
{
    /// <summary>
    /// A context (audio and the like) carrying named parameters; see BaseContext.
    /// </summary>
    public interface IContext : IParameters
    {
    }
}
