/*
 * Places, rotates and scales a spawned effect from its EffectEvent and gives its lifetime to
 * AutomaticDestroy. Init must be called first, because it sets the cached transform that the
 * virtual steps use; subclasses can override each step.
 */
using UnityEngine;

namespace SOLVEDEX
{
	public class EffectRenderer : MonoBehaviour
	{
		private Transform _cachedTransform;

		public void Init(EffectEvent effectEvent)
		{
			_cachedTransform = transform;

			InitPosition(effectEvent);
			InitScale(effectEvent);
			InitDestructionTime(effectEvent);
		}

		protected virtual void InitPosition(EffectEvent effectEvent)
		{
			_cachedTransform.localPosition = effectEvent.position.ToUnityVector();
			_cachedTransform.localRotation = effectEvent.DirectionToQuaternion();
		}

		protected virtual void InitScale(EffectEvent effectEvent)
		{
			var scale = _cachedTransform.localScale;
			// The prefab's scale is multiplied, not replaced, and the event's y scale is applied
			// to the Z axis.
			scale.x *= (float) effectEvent.scale.x;
			scale.z *= (float) effectEvent.scale.y;
			_cachedTransform.localScale = scale;
		}

		protected virtual void InitDestructionTime(EffectEvent effectEvent)
		{
			// A timeToDestroy of zero or less leaves the destroy delay unset.
			if (effectEvent.timeToDestroy > 0)
			{
				var automaticDestroyBehaviior = GetComponent<AutomaticDestroy>();
				if (automaticDestroyBehaviior != null)
				{
					automaticDestroyBehaviior.SetDelay((float) effectEvent.timeToDestroy);
				}
				else
				{
					Debug.LogErrorFormat("Effect {0} has not AutomaticDestroy script attached", gameObject.name);
				}
			}
		}
	}
}
