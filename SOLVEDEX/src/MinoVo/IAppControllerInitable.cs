namespace MinoVo
{
    public interface IAppControllerInitable
    {
        void Init(IAppController appController);
    }
}
