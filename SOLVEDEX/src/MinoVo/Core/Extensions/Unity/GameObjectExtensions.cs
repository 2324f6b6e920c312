/*
 * Collects every component of one type from a GameObject and all of its descendants, by generic
 * type or by a runtime Type. Each public method creates one list and passes it to a private
 * recursive helper. The helper appends the object's own components and then recurses into each
 * child. Results therefore come depth-first: the root's components, then the whole subtree of the
 * first child, then the next child.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Minovo.Core.Extensions.Unity
{
    public static class GameObjectExtensions
    {
        // ----------------------------------------
        // get components generic
        // ----------------------------------------
        public static List<T> GetComponentsInHierarchy<T>(this GameObject rootObject) where T : Component
        {
            var list = new List<T>();

            GetComponentsInHierarchy(rootObject, list);

            return list;
        }

        private static void GetComponentsInHierarchy<T>(this GameObject rootObject, List<T> list) where T : Component
        {
            // The shared list is filled in place across the recursion, rather than building and
            // merging a new list at each level.
            list.AddRange(rootObject.GetComponents<T>());

            // The transform enumerator yields every direct child, including inactive ones, so
            // inactive objects are searched as well.
            foreach (Transform child in rootObject.transform)
            {
                GetComponentsInHierarchy(child.gameObject, list);
            }
        }


        // ----------------------------------------
        // get components by runtime Type param
        // ----------------------------------------
        public static List<Component> GetComponentsInHierarchy(this GameObject rootObject, Type componentType)
        {
            var list = new List<Component>();

            GetComponentsInHierarchy(rootObject, list, componentType);

            return list;
        }

        private static void GetComponentsInHierarchy(this GameObject rootObject, List<Component> list, Type componentType)
        {
            list.AddRange(rootObject.GetComponents(componentType));

            foreach (Transform child in rootObject.transform)
            {
                GetComponentsInHierarchy(child.gameObject, list, componentType);
            }
        }
    }
}
