using System.Collections.Generic;
using UnityEngine;

namespace SOLVEDEX
{
    public class GenericLightController : MonoBehaviour
    {
        [SerializeField] private List<Animator> _animators;

        /// <summary>
        /// Switch lights state for all animators in list
        /// </summary>
        public void SwitchLightsActive(bool active)
        {
            foreach (Animator anim in _animators)
            {
                anim.SetBool("On", active);
            }
        }
    }
}
