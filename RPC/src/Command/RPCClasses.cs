/*
 * ICommand requires an id, a creation timestamp and a response status, while ServerError and
 * ResultType classify outcomes.
 */
using ProtoBuf;

namespace RPC.Command
{
    public interface ICommand
    {
        int Id { get; set; }
        long TimeCreated { get; set; }
        Response ResponseStatus { get; set; }
    }

    public enum ServerError
    {
        NoError = 0,
    }

    public enum ResultType
    {
        RpcException = 1,
        Success,
        Failure,
    }
}
