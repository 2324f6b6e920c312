/*
 * Three per-bot boolean flags with no logic of their own; CopyForPrediction takes each flag's
 * value from the source.
 */
using UnityEngine;

namespace SOLVEDEX.AI
{
    public class SmartBotFlags : IPrediction<SmartBotFlags>
    {
        public bool IsInCloseRange;
        public bool WallToTarget;
        public bool Scared;

        public SmartBotFlags()
        {
        }


        public void CopyForPrediction(SmartBotFlags src)
        {
            IsInCloseRange = src.IsInCloseRange;
            WallToTarget = src.WallToTarget;
            Scared = src.Scared;
        }

        public SmartBotFlags GetPredictionInstance()
        {
            return _prediction.GetInstance(this);
        }

        private PredictionData<SmartBotFlags> _prediction;
    }
}
