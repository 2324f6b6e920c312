namespace SOLVEDEX
{
    /// <summary>
    /// Slides a UI element between its place and a target place.
    /// </summary>
    public interface IRectTweener
    {
        void MoveForth();

        void MoveBack();
    }
}
