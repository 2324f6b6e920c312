namespace SOLVEDEX
{
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Main menu promotion button: a press runs the pending promotion action through the main screen
    /// (MainScreenController.OnPromotionButtonClick). Wires its own Button.
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class HUDPromotionButton : MonoBehaviour
    {
        private void Awake()
        {
            GetComponent<Button>().onClick.AddListener(OnClick);
        }

        private void OnClick()
        {
            var screen = GetComponentInParent<MainScreenController>();
            if (screen != null)
                screen.OnPromotionButtonClick();
        }
    }
}
