/*
 * Adds a velocity vector to BaseObject for objects that move.
 */
namespace SOLVEDEX
{
    public abstract class MovingObject : BaseObject
    {
        public Vec2 velocity;
    }
}
