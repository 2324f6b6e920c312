namespace MinoVo.Gacha.Commands
{
    /// <summary>
    /// The server's free-roll timer: last free roll, when the next one comes, how many are waiting.
    /// </summary>
    public class StartGachaTicketsCommand : GachaCommand
    {
        private readonly double _lastFreeRoll;
        private readonly double _nextFreeRoll;
        private readonly int _freeRollsAvailable;

        public StartGachaTicketsCommand(double lastFreeRoll, double nextFreeRoll, int freeRollsAvailable)
        {
            _lastFreeRoll = lastFreeRoll;
            _nextFreeRoll = nextFreeRoll;
            _freeRollsAvailable = freeRollsAvailable;
        }

        public override void Execute(SOLVEDEX.GachaManager instance)
        {
            instance.SetFreeRolls(_lastFreeRoll, _nextFreeRoll, _freeRollsAvailable);
        }
    }
}
