/*
 * Adapts MersenneTwister to IRandomService and remembers the seed so GetSeed can report it. The
 * default constructor draws that seed from System.Random. SetSeed replaces the generator, so
 * reusing a seed restarts the same sequence.
 */
namespace SOLVEDEX
{
    using Core;
    using System;

    public class MersenneRandom : IRandomService
    {
        public MersenneRandom()
        {
            _seed = new Random().Next();
            _mersenne = new MersenneTwister(_seed);
        }

        public MersenneRandom(int seed)
        {
            _seed = seed;
            _mersenne = new MersenneTwister(seed);
        }

        public int Next(int min, int max)
        {
            return _mersenne.Next(min, max);
        }

        public int Next(int max)
        {
            return _mersenne.Next(max);
        }

        public int Next()
        {
            return _mersenne.Next();
        }

        /// <summary>
        /// Scales NextDouble linearly onto min..max, e.g. 0.5 with min 2 and max 4 gives 3.
        /// </summary>
        public float NextFloat(float min, float max)
        {
            return (float)_mersenne.NextDouble() * (max - min) + min;
        }

        public void SetSeed(int seed)
        {
            _seed = seed;
            _mersenne = new MersenneTwister(seed);
        }

        public int GetSeed()
        {
            return _seed;
        }

        private MersenneTwister _mersenne;

        private int _seed;
    }
}
