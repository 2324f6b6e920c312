/*
 * Overrides InitScale so each child in _scalableChildren has its local scale multiplied by the
 * EffectEvent's scale.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SOLVEDEX
{
    public class GrenadeExplosionEffectRenderer : EffectRenderer
    {
        [SerializeField] private List<Transform> _scalableChildren = new List<Transform>();

        protected override void InitScale(EffectEvent effectEvent)
        {
            foreach (var scalableChild in _scalableChildren)
            {
                var localScale = scalableChild.localScale;
                localScale.x *= (float)effectEvent.scale.x;
                // The event's y scale goes to local z, so scale (2,3) turns (1,1,1) into (2,1,3).
                localScale.z *= (float)effectEvent.scale.y;
                scalableChild.localScale = localScale;
            }
        }
    }
}
