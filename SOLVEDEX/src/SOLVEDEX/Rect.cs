/*
 * Axis-aligned rectangle stored as a corner plus width and height in doubles, with y growing
 * upward (Top is y + height). Point containment includes the edges, while rectangle overlap is
 * strict, so rectangles that only touch do not intersect. Segment tests run LineSegment.Intersects
 * against the four edges and report the first hit. Equality compares all four fields exactly.
 */
using System;

namespace SOLVEDEX
{
    public struct Rect
    {
        public double x;
        public double y;
        public double width;
        public double height;
        public Rect(double x, double y, double width, double height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public double MinX { get { return x; } }
        public double MaxX { get { return x + width; } }
        public double MinY { get { return y; } }
        public double MaxY { get { return y + height; } }
        public Vec2 Min { get { return new Vec2(MinX, MinY); } }
        public Vec2 Max { get { return new Vec2(MaxX, MaxY); } }
        public Vec2 Center { get { return new Vec2(x + (width * 0.5), y + (height * 0.5)); } }
        public Vec2 BottomLeft { get { return new Vec2(x, y); } }
        public Vec2 BottomRight { get { return new Vec2(x + width, y); } }
        public Vec2 TopLeft { get { return new Vec2(x, y + height); } }
        public Vec2 TopRight { get { return new Vec2(x + width, y + height); } }
        public Vec2 TopMiddle { get { return new Vec2(x + (width / 2), y + height); } }
        public Vec2 BottomMiddle { get { return new Vec2(x + (width / 2), y); } }


        /// <summary>
        /// Edges count as inside: Rect(0, 0, 2, 2) contains (2, 2).
        /// </summary>
        public bool Contains(Vec2 vec)
        {
            return x <= vec.x && x + width >= vec.x
                && y <= vec.y && y + height >= vec.y;
        }

        public bool Intersects( Rect other )
        {
            return AreIntersecting( this, other );
        }

        /// <summary>
        /// The comparisons are strict: Rect(0, 0, 1, 1) and Rect(1, 0, 1, 1) share an edge, but 1
        /// &gt; 1 fails, so the result is false.
        /// </summary>
        public static bool AreIntersecting( Rect r1, Rect r2 )
        {
            var r1max = r1.Max;
            var r2max = r2.Max;
            return r1.MinX < r2max.x && r1max.x > r2.MinX && r1.MinY < r2max.y && r1max.y > r2.MinY;
        }


        /// <summary>
		/// indicates whether the Rect intersects with the line segment and if so what the first found intersection
		/// point is
		/// </summary>
		public bool Intersects( LineSegment lineSegment, out Vec2 intersection )
        {
            // Only edge crossings count, so a segment lying wholly inside returns false. So does
            // one running along an edge, which LineSegment treats as collinear. On false the point
            // is a default Vec2, as reset by each edge test.
            intersection = new Vec2();

            foreach( var line in GetLineSegments() )
            {
                if( line.Intersects( lineSegment, out intersection ) )
                    return true;
            }

            return false;
        }

        LineSegment[] GetLineSegments()
        {
            // Edges are ordered bottom, right, top, left, which decides which hit is reported
            // first.
            LineSegment[] lines = new LineSegment[4];

            lines[0] = new LineSegment( BottomLeft, BottomRight );
            lines[1] = new LineSegment( BottomRight, TopRight );
            lines[2] = new LineSegment( TopRight, TopLeft );
            lines[3] = new LineSegment( TopLeft, BottomLeft );

            return lines;
        }

        public static bool operator == (Rect r1, Rect r2)
        {
            return r1.Equals(r2);
        }
        public static bool operator != (Rect r1, Rect r2)
        {
            return !(r1 == r2);
        }
        public bool Equals(Rect other)
        {
            return x == other.x && y == other.y && width == other.width && height == other.height;
        }
        public override bool Equals(object obj)
        {
            if (obj == null || obj is Rect == false)
            {
                return false;
            }
            return Equals((Rect)obj);
        }
        public override int GetHashCode()
        {
            // XOR keeps equal rects hashing equal, but rects with swapped fields collide, e.g.
            // Rect(1, 2, 3, 4) and Rect(2, 1, 3, 4).
            return x.GetHashCode() ^ y.GetHashCode() ^ width.GetHashCode() ^ height.GetHashCode();
        }
        public override string ToString()
        {
            return string.Format("Rect(x: {0}, y: {1}, width: {2}, height: {3})", x, y, width, height);
        }

        public UnityEngine.Rect ToUnityRect()
        {
            // Each field is narrowed to float, so large or finely precise values lose precision.
            return new UnityEngine.Rect((float)x, (float)y, (float)width, (float)height);
        }
    }
}
