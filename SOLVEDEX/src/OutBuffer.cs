/*
 * Builds a growable byte array for outgoing network payloads. Each Write method appends at
 * `position` and grows `data` through EnsureCapacity. Multi-byte values come from BitConverter, so
 * they use the machine's byte order. CopyWrittenBytes then returns just the bytes written so far,
 * which is what callers send.
 */
using System;

public class OutBuffer
{
    private const int DEFAULT_CAPACITY = 32;

    /// <summary>
    /// Backing store; it can be longer than what was written, so only the first `position` bytes
    /// are meaningful.
    /// </summary>
    public byte[] data;

    /// <summary>
    /// Count of bytes written so far and the index where the next write lands.
    /// </summary>
    public int position;

    public OutBuffer(byte[] data)
    {
        this.data = data;
        this.position = 0;
    }

    public OutBuffer(int capacity = DEFAULT_CAPACITY) : this(new byte[capacity])
    {
    }

    public byte[] CopyWrittenBytes()
    {
        byte[] result = new byte[this.position];
        // Trims the spare capacity, e.g. a 32-byte array holding 5 written bytes yields a 5-byte
        // result.
        Array.Copy(this.data, result, this.position);
        return result;
    }

    public void EnsureCapacity(int capacity)
    {
        if (this.data.Length < capacity)
        {
            // Doubling keeps repeated appends cheap: a 32-byte buffer that needs 33 grows to 64.
            // If doubling is still too small (needing 100 from 32, or any need from an empty
            // array), the exact request is used instead.
            int num = this.data.Length * 2;
            if (num < capacity)
            {
                num = capacity;
            }
            this.Resize(num);
        }
    }

    public void Resize(int capacity)
    {
        byte[] array = new byte[capacity];
        // Copies only what fits, so shrinking below the old length drops the tail.
        Array.Copy(this.data, array, this.min(this.data.Length, capacity));
        this.data = array;
    }

    public void WriteBytes(byte[] bytes, int offset, int length)
    {
        int num = this.position;
        // The position is advanced first so EnsureCapacity can size the array for the end of this
        // write; the copy then targets the saved start offset.
        this.position += length;
        this.EnsureCapacity(this.position);
        Array.Copy(bytes, offset, this.data, num, length);
    }

    public void WriteBytes(byte[] bytes)
    {
        this.WriteBytes(bytes, 0, bytes.Length);
    }

    public void WriteByte(byte value)
    {
        int num = this.position++;
        this.EnsureCapacity(this.position);
        this.data[num] = value;
    }

    public void WriteSByte(sbyte value)
    {
        int num = this.position++;
        this.EnsureCapacity(this.position);
        this.data[num] = (byte)value;
    }

    public void WriteBool(bool value)
    {
        // GetBytes on a bool yields one byte.
        byte[] bytes = BitConverter.GetBytes(value);
        this.WriteBytes(bytes);
    }

    public void WriteSingle(float value)
    {
        byte[] bytes = BitConverter.GetBytes(value);
        this.WriteBytes(bytes);
    }

    public void WriteDouble(double value)
    {
        byte[] bytes = BitConverter.GetBytes(value);
        this.WriteBytes(bytes);
    }

    public void WriteInt32(int value)
    {
        byte[] bytes = BitConverter.GetBytes(value);
        this.WriteBytes(bytes);
    }

    public void WriteUInt16(ushort value)
    {
        byte[] bytes = BitConverter.GetBytes(value);
        this.WriteBytes(bytes);
    }

    public void WriteUInt32(uint value)
    {
        byte[] bytes = BitConverter.GetBytes(value);
        this.WriteBytes(bytes);
    }

    public void WriteChar(char chr)
    {
        // A char is written as its two-byte UTF-16 code unit.
        byte[] bytes = BitConverter.GetBytes(chr);
        this.WriteBytes(bytes);
    }

    public void WriteString(string str)
    {
        // Length prefix counts chars, not bytes: "ab" becomes 4 bytes of length plus 2×2 bytes of
        // chars, 8 in total.
        this.WriteInt32(str.Length);
        foreach (char chr in str)
        {
            this.WriteChar(chr);
        }
    }

    private int min(int a, int b)
    {
        return (a >= b) ? b : a;
    }
}
