namespace SOLVEDEX
{
    public struct Vec2
    {
        public double x;
        public double y;

        public static readonly Vec2 Zero = new Vec2(0, 0);

        public Vec2(double x, double y = 0)
        {
            this.x = x;
            this.y = y;
        }

        public static Vec2 FromAngle(double angle)
        {
            return new Vec2(Math.Cos(angle), Math.Sin(angle));
        }

        public static double Dot(Vec2 a, Vec2 b)
        {
            return a.x * b.x + a.y * b.y;
        }

        public static double Cross(Vec2 a, Vec2 b)
        {
            return a.x * b.y - a.y * b.x;
        }

        public double LengthSquared()
        {
            return x * x + y * y;
        }

        public double Length()
        {
            return MathImpl.Sqrt(x * x + y * y);
        }

        public Vec2 Normalized()
        {
            var length = Length();
            return length > 0 ? new Vec2(x / length, y / length) : Zero;
        }

        // clockwise: moving +x, the right hand points to -y
        public Vec2 Perp()
        {
            return new Vec2(y, -x);
        }

        public Vec2 Clamped(double min, double max)
        {
            return new Vec2(Math.Clamp(x, min, max), Math.Clamp(y, min, max));
        }

        public UnityEngine.Vector2 ToUnityVector()
        {
            return new UnityEngine.Vector2((float) x, (float) y);
        }

        public static Vec2 operator +(Vec2 a, Vec2 b) => new Vec2(a.x + b.x, a.y + b.y);
        public static Vec2 operator -(Vec2 a, Vec2 b) => new Vec2(a.x - b.x, a.y - b.y);
        public static Vec2 operator -(Vec2 a) => new Vec2(-a.x, -a.y);
        public static Vec2 operator *(Vec2 a, double s) => new Vec2(a.x * s, a.y * s);
        public static Vec2 operator *(double s, Vec2 a) => new Vec2(a.x * s, a.y * s);
        public static Vec2 operator /(Vec2 a, double s) => new Vec2(a.x / s, a.y / s);

        public static implicit operator IVec2(Vec2 v)
        {
            return new IVec2((int) System.Math.Floor(v.x), (int) System.Math.Floor(v.y));
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ")";
        }
    }
}
