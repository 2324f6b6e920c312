/*
 * Reuses instantiated copies of a prefab across frames. Each frame calls Prepare to rewind the
 * in-use counter, calls Get once per object to draw, and calls DisableUnused to hide the
 * leftovers. Instances are created only when the pool runs short and are never destroyed here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SOLVEDEX {
  public class RenderPool<T> where T : Component {

    private GameObject prefab;
    private Transform  parent;

    private List<T> pool = new List<T>();
    private int inUse;

    private Action<T> initializer;

    public RenderPool(GameObject prefab, Transform parent, Action<T> initializer = null) {

      this.prefab      = prefab;
      this.parent      = parent;
      this.initializer = initializer;
    }

    public T Get() {

      // Grows by one instance when every pooled item has already been handed out since Prepare.
      // The initializer runs once per instance, at creation.
      if (pool.Count <= inUse) {

        GameObject newGo = GameObject.Instantiate(prefab);
        T          comp  = newGo.GetComponent<T>();
        pool.Add(comp);

        newGo.transform.SetParent(parent, false);

        if (initializer != null) {

          initializer(comp);
        }
      }

      T result = pool[inUse++];
      result.gameObject.SetActive(true);

      return result;
    }

    public void Prepare() {

      inUse = 0;
    }

    /// <summary>
    /// Deactivates items from inUse onward; for example, a pool of 5 after 3 Get calls hides items
    /// 3 and 4.
    /// </summary>
    public void DisableUnused() {

      int inUse = this.inUse;
      int poolCount = pool.Count;

      for (int i = inUse; i < poolCount; i++) {

        pool[i].gameObject.SetActive(false);
      }
    }
  }

} // SOLVEDEX
