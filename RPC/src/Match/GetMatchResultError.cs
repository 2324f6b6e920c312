/*
 * GetMatchResultError defines only one value, zero, meaning no error.
 */
using ProtoBuf;
using RPC.Command;
using PBGame;

namespace RPC.Match
{
    public enum GetMatchResultError
    {
        MatchResultNoError = 0,
    }
}
