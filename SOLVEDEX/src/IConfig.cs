using System.Collections;

/// <summary>
///     Read access to the loaded configuration tables (implemented by Config).
/// </summary>
public interface IConfig
{
    void Init();
    void AddLoadRequest(IRPCService rpcServer);
    IDictionary Get(string key);
    IDictionary Get<T>() where T : class;
    T GetFromDictionary<T>(string uid) where T : class;
    string GetHash<T>() where T : class;
}
