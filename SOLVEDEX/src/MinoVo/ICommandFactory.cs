using System.Collections.Generic;

namespace MinoVo
{
    /// <summary>
    /// Builds an async command from a request type name and its data (implemented by CommandFactory).
    /// </summary>
    public interface ICommandFactory
    {
        CommandBase MakeCommnd(string type, Dictionary<string, object> data);
    }
}
