/*
 * Base for simulated objects: a position, a destroy flag that GameState removes on, empty Update
 * and Render hooks, and a required prediction copy.
 */
namespace SOLVEDEX
{
    public abstract class BaseObject
    {
        public Vec2 pos;

        public bool destroy;

        public virtual void Update(GameState state, double dt)
        {
        }
        
        public virtual void Render(GameRenderer renderState)
        {
        }

        public abstract BaseObject GetObjectPredictionInstance();
    }
}
