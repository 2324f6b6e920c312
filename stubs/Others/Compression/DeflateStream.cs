// Stand-in for Unity.IO.Compression (a Unity port of the BCL's raw-deflate stream, not on NuGet):
// DeflateStream and CompressionMode handing on to System.IO.Compression (raw RFC 1951 deflate,
// no zlib header, so payloads match).
using System.IO;

namespace Unity.IO.Compression
{
    public enum CompressionMode
    {
        Decompress = 0,
        Compress = 1,
    }

    public class DeflateStream : System.IO.Compression.DeflateStream
    {
        public DeflateStream(Stream stream, CompressionMode mode)
            : base(stream, (System.IO.Compression.CompressionMode)mode)
        {
        }

        public DeflateStream(Stream stream, CompressionMode mode, bool leaveOpen)
            : base(stream, (System.IO.Compression.CompressionMode)mode, leaveOpen)
        {
        }
    }
}
