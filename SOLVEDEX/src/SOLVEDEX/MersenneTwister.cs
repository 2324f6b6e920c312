namespace Core
{
    using System;

    /// <summary>
    /// MT19937 pseudo-random generator (32-bit Mersenne Twister), seeded with an int.
    /// The same seed gives the same sequence on every platform.
    /// </summary>
    public class MersenneTwister
    {
        private const int N = 624;
        private const int M = 397;
        private const uint MatrixA = 0x9908b0df;
        private const uint UpperMask = 0x80000000;
        private const uint LowerMask = 0x7fffffff;

        private readonly uint[] _state = new uint[N];
        private int _index;

        public MersenneTwister(int seed)
        {
            _state[0] = (uint)seed;
            for (int i = 1; i < N; i++)
                _state[i] = 1812433253u * (_state[i - 1] ^ (_state[i - 1] >> 30)) + (uint)i;
            _index = N;
        }

        /// <summary>A number in [0, int.MaxValue].</summary>
        public int Next()
        {
            return (int)(NextUInt() >> 1);
        }

        /// <summary>A number in [0, maxValue).</summary>
        public int Next(int maxValue)
        {
            if (maxValue < 0)
                throw new ArgumentOutOfRangeException("maxValue");
            return (int)(NextDouble() * maxValue);
        }

        /// <summary>A number in [minValue, maxValue).</summary>
        public int Next(int minValue, int maxValue)
        {
            if (maxValue < minValue)
                throw new ArgumentOutOfRangeException("maxValue");
            return (int)(minValue + (long)(NextDouble() * ((long)maxValue - minValue)));
        }

        /// <summary>A number in [0, 1) with 53 random bits.</summary>
        public double NextDouble()
        {
            ulong a = NextUInt() >> 5, b = NextUInt() >> 6;
            return (a * 67108864.0 + b) / 9007199254740992.0;
        }

        private uint NextUInt()
        {
            if (_index >= N)
                Twist();

            uint y = _state[_index++];
            y ^= y >> 11;
            y ^= (y << 7) & 0x9d2c5680;
            y ^= (y << 15) & 0xefc60000;
            y ^= y >> 18;
            return y;
        }

        private void Twist()
        {
            for (int i = 0; i < N; i++)
            {
                uint y = (_state[i] & UpperMask) | (_state[(i + 1) % N] & LowerMask);
                _state[i] = _state[(i + M) % N] ^ (y >> 1) ^ ((y & 1) != 0 ? MatrixA : 0);
            }
            _index = 0;
        }
    }
}
