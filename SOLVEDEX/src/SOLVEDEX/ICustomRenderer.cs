namespace SOLVEDEX
{
    // A renderer that stays a while after its object is gone (RenderMap waits GetDestroyDelay seconds).
    public interface ICustomRenderer
    {
        float GetDestroyDelay();
    }
}
