using System;

namespace SOLVEDEX
{
    public struct IVec2 : IEquatable<IVec2>
    {
        public int x;
        public int y;

        public static readonly IVec2 Left = new IVec2(-1, 0);
        public static readonly IVec2 Right = new IVec2(1, 0);

        public IVec2(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public double Length()
        {
            return MathImpl.Sqrt(x * x + y * y);
        }

        // clockwise, like Vec2.Perp
        public IVec2 Prep()
        {
            return new IVec2(y, -x);
        }

        public Vec2 ToVec2()
        {
            return new Vec2(x, y);
        }

        public static IVec2 operator +(IVec2 a, IVec2 b) => new IVec2(a.x + b.x, a.y + b.y);
        public static IVec2 operator -(IVec2 a, IVec2 b) => new IVec2(a.x - b.x, a.y - b.y);
        public static IVec2 operator -(IVec2 a) => new IVec2(-a.x, -a.y);

        public static explicit operator Vec2(IVec2 v)
        {
            return new Vec2(v.x, v.y);
        }

        public bool Equals(IVec2 other)
        {
            return x == other.x && y == other.y;
        }

        public override bool Equals(object obj)
        {
            return obj is IVec2 other && Equals(other);
        }

        public override int GetHashCode()
        {
            return x * 397 ^ y;
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ")";
        }
    }
}
