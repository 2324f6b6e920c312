/*
 * Builds direction vectors in two ways. One is normalized from a random point in the square from
 * -1 to 1. The other yields count angles evenly spaced with both ends included, e.g. 0 to pi with
 * count 3 gives 0, pi/2 and pi.
 */
using System.Collections.Generic;

namespace SOLVEDEX
{
    public class Vec2Helper
    {

        public static Vec2 GetRandomNormalizedVec( Rng rng )
        {
            return new Vec2( -1 + rng.MaxD( 2 ), -1f + rng.MaxD( 2 ) ).Normalized();
        }

        public static IEnumerable<Vec2> GetNormalizedVecsInAnglularRegion( double regionStartRad, double regionEndRad, int count )
        {
            var step = count > 1 ? (regionEndRad - regionStartRad) / (count - 1) : 0.0;
            for( int i = 0; i < count; ++i )
            {
                var angle = regionStartRad + i * step;
                yield return Vec2.FromAngle( angle );
            }
        }
    }
}
