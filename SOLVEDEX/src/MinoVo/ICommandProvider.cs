namespace MinoVo
{
    /// <summary>
    /// Something that pushes commands into the async command queue it is given.
    /// </summary>
    public interface ICommandProvider
    {
        void SetCommandManager(IAsyncCommandManger manager);
    }
}
