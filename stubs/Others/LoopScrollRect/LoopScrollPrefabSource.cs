// Stand-in for LoopScrollRect's prefab source (UnityEngine.UI.LoopScrollPrefabSource, MIT
// "LoopScrollRect" package, not on NuGet): makes a list cell from the prefab at prefabName under
// Resources, and takes it back (the cell hears ScrollCellReturn, then is destroyed). poolSize is
// the number of cells an endless list keeps.
using System;

namespace UnityEngine.UI
{
    [Serializable]
    public class LoopScrollPrefabSource
    {
        public string prefabName;
        public int poolSize = 5;

        public virtual GameObject GetObject()
        {
            var prefab = Resources.Load<GameObject>(prefabName);
            if (prefab == null) throw new InvalidOperationException("LoopScrollRect cell prefab not found: " + prefabName);
            return Object.Instantiate(prefab);
        }

        public virtual void ReturnObject(Transform cell)
        {
            LoopScrollRect.Send(cell.gameObject, "ScrollCellReturn", null);
            Object.DestroyImmediate(cell.gameObject);
        }
    }
}
