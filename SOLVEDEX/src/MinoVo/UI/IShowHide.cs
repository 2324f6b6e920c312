namespace MinoVo.UI
{
    public interface IShowHide
    {
        bool IsShown { get; }

        void Show(bool show);
    }
}
