/// <summary>
/// A seeded random source (MersenneRandom, SystemRandom).
/// </summary>
public interface IRandomService
{
    int Next();
    int Next(int max);
    int Next(int min, int max);
    float NextFloat(float min, float max);
    void SetSeed(int seed);
    int GetSeed();
}
