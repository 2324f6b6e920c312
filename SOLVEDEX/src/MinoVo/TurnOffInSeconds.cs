/*
 * Deactivates its GameObject a set number of seconds after each enable, so re-enabling starts the
 * countdown again.
 */
using UnityEngine;

namespace MinoVo
{
    public class TurnOffInSeconds : MonoBehaviour
    {
        [SerializeField]
        private float _turnOffInSeconds;

        private void OnEnable()
        {
            Invoke("TurnOff", _turnOffInSeconds);
        }

        private void TurnOff()
        {
            gameObject.SetActive(false);
        }
    }
}
