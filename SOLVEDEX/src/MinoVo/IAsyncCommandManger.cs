namespace MinoVo
{
    /// <summary>
    /// Queue of client-side async commands run outside gameplay (implemented by AsyncCommandManager).
    /// </summary>
    public interface IAsyncCommandManger
    {
        void Init(IAppController appController);
        void PushCmd(CommandBase cmd);
        void AddProvider(ICommandProvider provider);
        void Stop();
        void Resume();
    }
}
