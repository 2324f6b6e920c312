/*
 * Deactivates its GameObject once, at Awake, when the running platform is in the serialized list,
 * which defaults to Android only.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MinoVo
{
    public class TurnOffOnPlatform : MonoBehaviour
    {
        [SerializeField]
        private List<RuntimePlatform> _platforms = new List<RuntimePlatform> { RuntimePlatform.Android };

        private void Awake()
        {
            if (_platforms.Contains(Application.platform))
            {
                gameObject.SetActive(false);
            }
        }
    }
}
