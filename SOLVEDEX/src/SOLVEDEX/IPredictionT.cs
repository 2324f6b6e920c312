namespace SOLVEDEX
{
    public interface IPrediction<T>
    {
        T GetPredictionInstance();
        void CopyForPrediction(T src);
    }
}
