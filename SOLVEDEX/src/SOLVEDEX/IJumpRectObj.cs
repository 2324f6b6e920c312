namespace SOLVEDEX
{
    // An object that a spring throws up.
    public interface IJumpRectObj : IRectObj
    {
        void SpringJump();
    }
}
