using UnityEngine;

namespace SOLVEDEX
{
    public interface IScreenController
    {
        GameObject GameObject { get; }

        void Setup(AppController appController, ScreenParamsBase screenParams);
        void Uninit();
        void OnCurtainHidden();
    }
}
