namespace SOLVEDEX
{
    // Bits of Player.input (keyboard and touch controls set the same bits).
    public static class P
    {
        public const int Up = 1;
        public const int Down = 2;
        public const int Left = 4;
        public const int Right = 8;
        public const int Use = 16;
    }
}
