/*
 * Reads values one after another from a byte array, with a cursor that each read moves forward by
 * the size of what it read. Only ReadBytes and ReadString check the length against Remaining
 * first. The fixed-size reads leave it to the array indexer or BitConverter to throw when too few
 * bytes are left, and that happens before the cursor moves.
 */
using System;

// Allows you to read in little endian format.
public class InBuffer
{
    /// <summary>
    /// The array is kept by reference, not copied, and position lets decoding begin partway into
    /// it.
    /// </summary>
    public InBuffer(byte[] data, int position = 0)
    {
        this.data = data;
        this.position = position;
    }

    public int Remaining()
    {
        return data.Length - position;
    }

    public byte ReadUInt8()
    {
        return data[position++];
    }

    public byte[] ReadBytes(int length)
    {
        if (length < 0 || length > Remaining())
        {
            throw new ArgumentOutOfRangeException("length");
        }
        byte[] ret = new byte[length];
        Array.Copy(data, position, ret, 0, length);
        position += length;
        return ret;
    }

    public SByte ReadInt8()
    {
        return (SByte)(data[position++]);
    }

    public UInt16 ReadUInt16()
    {
        var value = BitConverter.ToUInt16(data, position);
        position += 2;

        return value;
    }

    public Int16 ReadInt16()
    {
        var value = BitConverter.ToInt16(data, position);
        position += 2;

        return value;
    }

    public UInt32 ReadUInt32()
    {
        var value = BitConverter.ToUInt32(data, position);
        position += 4;

        return value;
    }

    public Int32 ReadInt32()
    {
        var value = BitConverter.ToInt32(data, position);
        position += 4;

        return value;
    }

    public Single ReadSingle()
    {
        var value = BitConverter.ToSingle(data, position);
        position += 4;

        return value;
    }

    public Double ReadDouble()
    {
        var value = BitConverter.ToDouble(data, position);
        position += 8;

        return value;
    }

    public Boolean ReadBool()
    {
        var value = BitConverter.ToBoolean(data, position);
        position += 1;

        return value;
    }

    public Char ReadChar()
    {
        var value = BitConverter.ToChar(data, position);
        position += 2;

        return value;
    }

    public String ReadString()
    {
        // A string is an Int32 count followed by that many two-byte chars, so the count may be at
        // most half the bytes left: with 10 bytes remaining after the count, up to 5 chars pass
        // the check and 6 throw.
        var length = ReadInt32();
        if (length < 0 || length > Remaining() / 2)
        {
            throw new ArgumentOutOfRangeException("length");
        }
        char[] data = new char[length];
        for (int i = 0; i < length; ++i)
        {
            data[i] = ReadChar();
        }
        return new string(data);
    }

    /// <summary>
    /// Both fields are public, so callers can move the cursor or swap the array between reads.
    /// </summary>
    public byte[] data;
    public int position;
}
