namespace SOLVEDEX
{
    public interface IPrototype
    {
        IPrototype Clone();
    }
}
