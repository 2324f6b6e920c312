namespace SOLVEDEX
{
    public interface IAnimatedShowable
    {
        void Show(bool immediately = false);
        void Hide(bool immediately = false);
        VisibilityState GetVisibility();
    }
}
