namespace SOLVEDEX
{
    public static class Constants
    {
        public static class Fps
        {
            public const int FramesPerSecond = 60;

            public static int Frames(double seconds)
            {
                return (int) (seconds * FramesPerSecond);
            }
        }
    }
}
