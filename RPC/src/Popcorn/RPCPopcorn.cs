/*
 * Error codes for starting the popcorn event and watching its video, with zero as no error and
 * later members numbered in order.
 */
using ProtoBuf;
using RPC.Command;
using PBGame;

namespace RPC.Popcorn
{
    public enum StartPopcornEventError
    {
        StartPopcornNoError = 0,
        StartPopcornAlreadyStarted,
        StartPopcornMissingTimersConfig,
    }

    public enum WatchPopcornVideoError
    {
        WatchPopcornNoError = 0,
        WatchPopcornNotStarted,
    }
}
