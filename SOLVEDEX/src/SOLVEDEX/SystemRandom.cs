/*
 * IRandomService built on System.Random that remembers its seed, so a sequence can be replayed
 * with the same seed. The default constructor draws the seed from a fresh Random, and SetSeed
 * replaces the generator.
 */
namespace SOLVEDEX
{
	using System; // provides the Random class

	public class SystemRandom : IRandomService
	{

		private Random randomGen;

		private int _seed;


		public SystemRandom()
		{
			_seed = new Random().Next();
			randomGen = new Random(_seed);
		}
		public SystemRandom(int seed)
		{
			_seed = seed;
			randomGen = new Random(seed);
		}

		// get a random number
		public int Next()
		{
			return randomGen.Next();
		}

		// get a random number
		public int Next(int max)
		{
			return randomGen.Next(max);
		}

		public int Next(int min, int max)
		{
			return randomGen.Next(min, max);
		}

		public float NextFloat(float min, float max)
		{
			// Scales NextDouble's [0, 1) range onto min..max: with min 2, max 4 and a draw of
			// 0.25, the result is 2.5.
			return (float) randomGen.NextDouble() * (max - min) + min;
		}

		// reseed the random generator
		public void SetSeed(int seed)
		{
			_seed = seed;
			randomGen = new Random(seed);
		}


		public int GetSeed()
		{
			return _seed;
		}
	}
}
