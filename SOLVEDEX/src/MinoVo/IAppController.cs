namespace MinoVo
{
    /// <summary>
    /// What account, command and branch code needs from the application (implemented by AppController).
    /// </summary>
    public interface IAppController
    {
        IRPCService RpcService { get; }
        ILocalizationManager LocalizationManager { get; }
        SOLVEDEX.PlayerGameManager PlayerGameManager { get; }
        IAsyncCommandManger AsyncCommandManager { get; }
        ICommandFactory CommandFactory { get; }

        void OnLoadingFinished(LoginInfo loginInfo);
        void Restart();
    }
}
