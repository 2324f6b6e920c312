using SOLVEDEX.NumberTypesExtensions;

namespace SOLVEDEX
{
    public struct LineSegment
    {
        public Vec2 start;
        public Vec2 end;

        public LineSegment( Vec2 start, Vec2 end )
        {
            this.start = start;
            this.end = end;
        }

        public Vec2 Dir { get { return end - start; } }

        /// <summary>
		/// indicates whether the specified line segment intersects this segment, and if so what the point of
		/// intersection is
		/// http://stackoverflow.com/a/1968345
		/// </summary>
		public bool Intersects( LineSegment otherSegment, out Vec2 intersection )
        {
            intersection = new Vec2();
            Vec2 directionRayThis = Dir;
            Vec2 directionRayOther = otherSegment.Dir;
            double denom = Vec2.Cross( directionRayThis, directionRayOther );
            Vec2 startDelta = otherSegment.start - start;
            double numer = Vec2.Cross( startDelta, directionRayThis );

            if( DoubleExtension.IsZero( denom ) && DoubleExtension.IsZero( numer ) )
            {
                // the segments are collinear
                return false;
            }

            if( DoubleExtension.IsZero( denom ) && !DoubleExtension.IsZero( numer ) )
            {
                // the segments are parallel
                return false;
            }

            double t = Vec2.Cross( startDelta, directionRayOther ) / denom;
            double u = Vec2.Cross( startDelta, directionRayThis ) / denom;

            if( !DoubleExtension.IsZero( denom ) && (0 <= t && t <= 1) && (0 <= u && u <= 1) )
            {
                // the segments intersect. The intersection point is t * dirR + start;
                intersection = start + t * directionRayThis;
                return true;
            }

            return false; // No intersection
        }
    }
}
