// Stand-in for Unity.IO.Compression's InvalidDataException (part of a Unity port of the BCL's
// raw-deflate stream, not on NuGet): the exception for bad compressed data, which the game also throws itself.
using System;

namespace Unity.IO.Compression
{
    public sealed class InvalidDataException : Exception
    {
        public InvalidDataException(string message) : base(message) { }
    }
}
