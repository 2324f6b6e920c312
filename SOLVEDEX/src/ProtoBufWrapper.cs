/*
 * Wraps protobuf-net serialization to and from bytes, base64 strings and files. Most methods catch
 * exceptions, log them, and return default or null instead of throwing. A separate pair of methods
 * packs bytes as a fixed ASCII header followed by deflate-compressed data, all encoded as base64.
 */
using System;
using System.IO;
using System.Text;
using ProtoBuf.Meta;
using UnityEngine;

public static class ProtoBufWrapper
{
    /// <summary>
    /// An ASCII string written at the start of compressed save data.
    /// </summary>
    public const string GAMESAVE_HEADER = "BW0000";

    /// <summary>
    /// "BW0000" is 6 bytes, a multiple of 3, so its 8 base64 characters form an exact prefix of the
    /// base64 text of any data that starts with those bytes; BytesFromCompressedBase64 depends on
    /// this.
    /// </summary>
    private static readonly string GAMESAVE_HEADER_BASE64 =
        Convert.ToBase64String(Encoding.ASCII.GetBytes(GAMESAVE_HEADER));

    private static readonly byte[] GAMESAVE_HEADER_BYTES = Encoding.ASCII.GetBytes(GAMESAVE_HEADER);

    /// <summary>
    /// Any deserialization error is logged and turns into default(TReturn), which is null for
    /// reference types.
    /// </summary>
    public static TReturn DeserializeBytes<TReturn, TSerializer>(byte[] bytes)
        where TSerializer : TypeModel, new()
    {
        try
        {
            var typeModel = new TSerializer();
            var memoryStream = new MemoryStream(bytes);
            return (TReturn) typeModel.Deserialize(memoryStream, null, typeof(TReturn));
        }
        catch (Exception e)
        {
            Debug.LogError(string.Format("Error when deserializing {0} {1}", typeof(TReturn), e.Message));
            return default(TReturn);
        }
    }

    /// <summary>
    /// Malformed base64 is caught here; errors in the protobuf data are handled inside
    /// DeserializeBytes.
    /// </summary>
    public static TReturn DeserializeBase64String<TReturn, TSerializer>(string configBase64)
        where TSerializer : TypeModel, new()
    {
        try
        {
            var bytes = Convert.FromBase64String(configBase64);
            return DeserializeBytes<TReturn, TSerializer>(bytes);
        }
        catch (Exception e)
        {
            Debug.LogError(string.Format("Error when deserializing {0} {1}", typeof(TReturn), e.Message));
            return default(TReturn);
        }
    }

    /// <summary>
    /// Any read or base64 failure is logged as a missing file and returns default; callers such as
    /// Config use that to try another location.
    /// </summary>
    public static TReturn DeserializeBase64File<TReturn, TSerializer>(string filePath)
        where TSerializer : TypeModel, new()
    {
        try
        {
            var data = ReadFileString(filePath);
            var bytes = Convert.FromBase64String(data);
            return DeserializeBytes<TReturn, TSerializer>(bytes);

        }
        catch (Exception)
        {
            // ignore, no bundle for that
            Debug.Log("File does not exists in: " + filePath);

            return default(TReturn);
        }
    }

    /// <summary>
    /// Reads raw protobuf bytes rather than base64 text, and otherwise behaves like
    /// DeserializeBase64File.
    /// </summary>
    public static TReturn DeserializeFile<TReturn, TSerializer>(string filePath)
    where TSerializer : TypeModel, new()
    {
        try
        {
            var data = ReadFileBytes(filePath);
            return DeserializeBytes<TReturn, TSerializer>(data);

        }
        catch (Exception)
        {
            // ignore, no bundle for that
            Debug.Log("File does not exists in: " + filePath);

            return default(TReturn);
        }
    }

    /// <summary>
    /// File.Create truncates any existing file; a failure is only logged, so the caller cannot tell
    /// it happened.
    /// </summary>
    public static void SerializeIntoFile<TProto, TSerializer>(TProto protoObject, string filePath)
        where TSerializer : TypeModel, new()
    {
        try
        {
            var typeModel = new TSerializer();

            using (var fs = File.Create(filePath))
            {
                typeModel.Serialize(fs, protoObject);
            }
        }
        catch (Exception e)
        {
            Debug.LogError(string.Format("Failed to save {0} {1}", typeof(TProto), e.Message));
        }
    }

    /// <summary>
    /// Returns null when serialization throws; SerializeToBase64 passes that null on.
    /// </summary>
    public static byte[] SerializeToBytes<TProto, TSerializer>(TProto protoObject)
        where TSerializer : TypeModel, new()
    {
        try
        {
            var typeModel = new TSerializer();

            using (var ms = new MemoryStream())
            {
                typeModel.Serialize(ms, protoObject);
                return ms.ToArray();
            }
        }
        catch (Exception e)
        {
            Debug.LogError(string.Format("Failed to serialize {0} {1}", typeof(TProto), e.Message));
        }

        return null;
    }

    public static string SerializeToBase64<TProto, TSerializer>(TProto protoObject)
        where TSerializer : TypeModel, new()
    {
        var bytes = SerializeToBytes<TProto, TSerializer>(protoObject);

        if (bytes != null)
        {
            return Convert.ToBase64String(bytes);
        }

        return null;
    }

    /// <summary>
    /// Writes the header bytes and then the deflate output. leaveOpen is true so that disposing the
    /// compressor, which flushes it, does not close compressedStream before ToArray.
    /// </summary>
    public static string BytesToCompressedBase64(byte[] bytes)
    {
        using (MemoryStream compressedStream = new MemoryStream())
        {
            compressedStream.Write(GAMESAVE_HEADER_BYTES, 0, GAMESAVE_HEADER_BYTES.Length);
            using (Unity.IO.Compression.DeflateStream compressor = new Unity.IO.Compression.DeflateStream(
                compressedStream, Unity.IO.Compression.CompressionMode.Compress, true))
            {
                compressor.Write(bytes, 0, bytes.Length);
            }
            return Convert.ToBase64String(compressedStream.ToArray());
        }
    }

    /// <summary>
    /// Throws on a wrong header, then skips the header bytes before inflating;
    /// GAMESAVE_HEADER.Length equals the byte count because the header is ASCII.
    /// </summary>
    public static byte[] BytesFromCompressedBase64(string base64)
    {
        if (!base64.StartsWith(GAMESAVE_HEADER_BASE64))
        {
            throw new Exception("INVALID HEADER");
        }
        byte[] compressedBytes = Convert.FromBase64String(base64);
        using (MemoryStream compressedStream = new MemoryStream(compressedBytes))
        using (MemoryStream decompressedStream = new MemoryStream())
        {
            // Discard the header on copy - no need to test it, we only have one header now.
            for (int i = 0; i < GAMESAVE_HEADER.Length; i++)
            {
                compressedStream.ReadByte();
            }
            using (Unity.IO.Compression.DeflateStream decompressor = new Unity.IO.Compression.DeflateStream(
                compressedStream, Unity.IO.Compression.CompressionMode.Decompress))
            {
                CompressionDeflateStream.CopyTo(decompressor, decompressedStream);
            }
            return decompressedStream.ToArray();
        }
    }

    /// <summary>
    /// Paths containing "://" are fetched synchronously through WWW by polling isDone; other paths
    /// are read as text from disk.
    /// </summary>
    private static string ReadFileString(string filePath)
    {
        string data;

        if (filePath.Contains("://"))
        {
            var www = new WWW(filePath);

            while (!www.isDone)
            {
            }

            data = www.text;
            www.Dispose();
        }
        else
        {
            data = File.ReadAllText(filePath);
        }

        return data;
    }

    /// <summary>
    /// Same as ReadFileString, but returns raw bytes.
    /// </summary>
    private static byte[] ReadFileBytes(string filePath)
    {
        byte[] data;

        if (filePath.Contains("://"))
        {
            var www = new WWW(filePath);

            while (!www.isDone)
            {
            }

            data = www.bytes;
            www.Dispose();
        }
        else
        {
            data = File.ReadAllBytes(filePath);
        }

        return data;
    }
}
