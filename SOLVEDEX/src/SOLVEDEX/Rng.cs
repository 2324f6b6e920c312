/*
 * Linear congruential generator on one uint. Next steps x = x * 1664525 + 1013904223, wrapping
 * modulo 2^32 in the default unchecked context, and returns the new state. MaxD, MaxI and Range
 * scale that value by maxDiv, which keeps results just below the requested bound.
 */
namespace SOLVEDEX
{
    using System;

    public class Rng
    {
        private uint x;
        public Rng(uint newSeed = 0x1337)
        {
            Seed(newSeed);
        }
        public double Range(double min, double max)
        {
            return min + MaxD(max - min);
        }
        public double MaxD(double mx)
        {
            return Next() * (mx * maxDiv);
        }
        public int MaxI(int mx)
        {
            return (int)(Next() * (mx * maxDiv));
        }

        public void Copy(Rng src)
        {
            x = src.x;
        }

        public void Seed(uint newSeed)
        {
            x = newSeed;
        }

        public uint Next()
        {
            x = x * 1664525 + 1013904223;
            return x;
        }

        private const double maxDiv = 2.3283064365386963e-10;

    }
}
