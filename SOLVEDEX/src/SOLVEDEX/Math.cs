namespace SOLVEDEX
{
    // The game's own math: unqualified Math.X inside SOLVEDEX binds here; Sin/Cos/Sqrt are the deterministic MathImpl ones.
    public static class Math
    {
        public static double Abs(double x) => MathImpl.Abs(x);
        public static int Abs(int x) => x < 0 ? -x : x;
        public static double Sin(double x) => MathImpl.Sin(x);
        public static double Cos(double x) => MathImpl.Sin(x + System.Math.PI / 2);
        public static double Floor(double x) => System.Math.Floor(x);
        public static double Ceiling(double x) => System.Math.Ceiling(x);
        public static double Round(double x, int digits) => System.Math.Round(x, digits);
        public static double RoundAwayFromZero(double x) => System.Math.Round(x, System.MidpointRounding.AwayFromZero);
        public static double Max(double a, double b) => a > b ? a : b;
        public static int Max(int a, int b) => a > b ? a : b;
        public static int Clamp(int x, int min, int max) => x < min ? min : (x > max ? max : x);
        public static double Clamp(double x, double min, double max) => x < min ? min : (x > max ? max : x);
    }
}
