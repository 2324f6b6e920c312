namespace MinoVo.Gacha.Commands
{
    /// <summary>
    /// The roulette seed the server chose.
    /// </summary>
    public class GachaUpdateSeedCommand : GachaCommand
    {
        private readonly int _seed;

        public GachaUpdateSeedCommand(int seed)
        {
            _seed = seed;
        }

        public override void Execute(SOLVEDEX.GachaManager instance)
        {
            instance.UpdateSeed(_seed);
        }
    }
}
