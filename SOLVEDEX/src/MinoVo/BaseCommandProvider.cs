/*
 * Holds the command manager that is injected after construction, for subclasses.
 */
namespace MinoVo
{
    public class BaseCommandProvider : ICommandProvider
    {
        protected IAsyncCommandManger Manager;

        public void SetCommandManager(IAsyncCommandManger manager) { Manager = manager; }
    }
}
