/*
 * Keeps two running sums modulo 65521, both starting at 0, and packs them into one 32-bit value,
 * so callers can checksum bytes, ints and doubles fed in sequence.
 */
using System;

namespace SOLVEDEX
{
    public class Adler32
    {
        const int MOD_ADLER = 65521;

        private uint a, b;

        public Adler32()
        {
        }

        public void AddByte(byte value)
        {
            a = (a + value) % MOD_ADLER;
            b = (b +   a  ) % MOD_ADLER;
        }

        public void AddInt(int value)
        {
            AddUInt((uint)value);
        }

        /// <summary>
        /// Feeds the lowest byte first, so 0x01020304 adds 04, 03, 02, 01.
        /// </summary>
        public void AddUInt(uint value)
        {
            AddByte((byte)(value));
            AddByte((byte)(value >> 8));
            AddByte((byte)(value >> 16));
            AddByte((byte)(value >> 24));
        }

        /// <summary>
        /// Follows BitConverter's byte order, which matches the machine's endianness.
        /// </summary>
        public void AddDouble(double value)
        {
            byte[] bytes = BitConverter.GetBytes(value);

            AddByte(bytes[0]);
            AddByte(bytes[1]);
            AddByte(bytes[2]);
            AddByte(bytes[3]);
            AddByte(bytes[4]);
            AddByte(bytes[5]);
            AddByte(bytes[6]);
            AddByte(bytes[7]);
        }

        /// <summary>
        /// b fills the high 16 bits and a the low 16.
        /// </summary>
        public uint Get()
        {
            return (b << 16) | a;
        }
    }
}
