/*
 * Shows a single global activity-dimmer overlay loaded from Resources, and removes it on Hide or
 * ten seconds after it spawns, whichever comes first.
 */
using System.Collections;
using UnityEngine;

namespace SOLVEDEX
{
    public class ActivityDimmer : MonoBehaviour
    {
        private static GameObject instance;
        
        public static void Show()
        {
            // Repeated Show calls while an overlay exists do nothing, so a single Hide removes it.
            if (instance == null)
            {
                var prefab = Resources.Load<GameObject>("ActivityDimmer_P");
                instance = Instantiate(prefab);
            }
        }
        
        public static void Hide()
        {
            if (instance != null)
            {
                Destroy(instance);
                instance = null;
            }
        }
        
        private IEnumerator Start()
        {
            yield return new WaitForSeconds(10);

            // The static is cleared only if it still points to this object, so an overlay that was
            // hidden and shown again in the meantime keeps its reference.
            if (instance == gameObject)
            {
                instance = null;
            }
        
            Destroy(gameObject);
        }
    }
}
