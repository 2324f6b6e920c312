namespace MinoVo.Gacha.Commands
{
    /// <summary>
    /// Reseeds the prize amounts' random source with the server's roulette seed.
    /// </summary>
    public class GachaPrizeUpdateSeedCommand : GachaPrizeCommand
    {
        private readonly int _seed;

        public GachaPrizeUpdateSeedCommand(int seed)
        {
            _seed = seed;
        }

        public override void Execute(GachaPrizeManager instance)
        {
            instance.UpdateSeed(_seed);
        }
    }
}
