namespace SOLVEDEX
{
    public interface IRectObj
    {
        Rect GetRect();
    }
}
