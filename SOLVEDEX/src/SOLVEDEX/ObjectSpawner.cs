/*
 * Base for objects that spawn copies of a prototype: SpawnTo clones it, adds the clone to the game
 * state's object list and returns it, or returns null when no prototype is set.
 */
namespace SOLVEDEX
{
    public abstract class ObjectSpawner<T> : BaseObject
        where T : MovingObject, IPrototype
    {
        public T prototype;

        public T SpawnTo(GameState state)
        {
            if (prototype == null)
            {
                return null;
            }
            var obj = (T)prototype.Clone();
            state.objects.Add(obj);
            return obj;
        }
    }
}
