/*
 * Forwards its two trigger events to the MainScreenController found on this object or a parent,
 * which it looks up once in Awake.
 */
using UnityEngine;

namespace SOLVEDEX
{
    public class PlayButtonController : MonoBehaviour
    {

        private MainScreenController mainScreenController;

        private void Awake()
        {
            mainScreenController = GetComponentInParent<MainScreenController>();
        }

        public void OnFirstTrigger()
        {
            mainScreenController.OnPlayButtonFirstTrigger();
        }

        public void OnSecondTrigger()
        {
            mainScreenController.OnPlayButtonSecondTrigger();
        }
    }
}
