/*
 * Keeps one reusable prediction copy per owner and refreshes it at most once per global
 * generation. MarkAllInstancesAsDirty bumps the shared counter, and GetInstance copies from the
 * source again whenever its stored stamp differs from that counter.
 */
namespace SOLVEDEX
{
    /// <summary>
    /// This is a struct, so it must live as a field of its owner. A copy held in a local would lose
    /// the stamp and the instance.
    /// </summary>
    public struct PredictionData<T> where T : IPrediction<T>, new()
    {
        public T instance;
        public int predUID;

        public T GetInstance(T src)
        {
            if (instance == null)
            {
                instance = new T();
                MarkDirty();
            }

            if (IsDirty())
            {
                instance.CopyForPrediction(src);
                MarkClean();
            }

            return instance;
        }

        public void MarkDirty()
        {
            // Setting the stamp one below the counter keeps IsDirty true until the next copy.
            predUID = PredictionHelper.globalUid - 1;
        }

        public void MarkClean()
        {
            predUID = PredictionHelper.globalUid;
        }

        public bool IsDirty()
        {
            return predUID != PredictionHelper.globalUid;
        }
    }

    public static class PredictionHelper
    {
        public static void MarkAllInstancesAsDirty()
        {
            globalUid++;
        }

        public static int globalUid = 0;
    }
}
