/*
 * Keeps one spawned view per simulation id and removes views whose ids disappear. Each frame
 * Prepare marks every id unused, Get for each live id unmarks it and creates its view on demand,
 * and DestroyUnused destroys whatever stayed marked, so the three calls must come in that order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SOLVEDEX
{
    public class RenderMap
    {
        private Transform container;

        private Dictionary<int, MonoBehaviour> map = new Dictionary<int, MonoBehaviour>();
        private HashSet<int> unusedKeys = new HashSet<int>();

        public RenderMap(Transform container)
        {
            this.container = container;
        }

        public T Get<T>(int id, string prefabToUse) where T: MonoBehaviour
        {
            MonoBehaviour mb; 
            map.TryGetValue(id, out mb);
            T t = mb as T;
        
            // A cached view of another component type is destroyed and replaced; e.g. id 5 holding
            // a PowerUpRenderer, asked for a BombRenderer, gets a new instance.
            if (t == null)
            {
                if (mb != null)
                {
                    Object.Destroy(mb.gameObject);
                    map.Remove(id);
                }
            
                GameObject prefab = Resources.Load<GameObject>(prefabToUse);

                t = Object.Instantiate(prefab).GetComponent<T>();
                t.transform.SetParent(container);
                map.Add(id, t);
            }

            unusedKeys.Remove(id);
            return t;
        }

        public void Prepare()
        {
            unusedKeys.Clear();

            foreach (KeyValuePair<int, MonoBehaviour> keyValuePair in map)
            {
                unusedKeys.Add(keyValuePair.Key);
            }
        }

        public void DestroyUnused()
        {
            foreach (int key in unusedKeys)
            {
                MonoBehaviour mb = map[key];
                
                float destroyDelay = 0f;
                ICustomRenderer customRenderer = mb as ICustomRenderer;
                
                if (customRenderer != null)
                {
                    // Custom renderers can delay destruction, but the id leaves the map at once
                    // and is free for a new view.
                    destroyDelay = customRenderer.GetDestroyDelay();
                }

                Object.Destroy(mb.gameObject, destroyDelay);
                map.Remove(key);
            }
        }
    }
}
