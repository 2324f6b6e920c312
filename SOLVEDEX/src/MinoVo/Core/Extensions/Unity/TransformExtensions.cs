/*
 * Helpers for walking a Transform hierarchy: finding an ancestor by name, destroying children, and
 * enumerating a subtree depth-first. Both enumerators are iterator methods, so the tree is walked
 * only as the caller iterates.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Minovo.Core.Extensions.Unity
{
    public static class TransformExtensions
    {

        public static Transform FindAncestor(this Transform transform, string name)
        {
            // The search starts at the parent, so the transform's own name is never matched; if no
            // ancestor has that name, the result is null.
            var ancestor = transform.parent;

            while (ancestor != null && ancestor.name != name)
            {
                ancestor = ancestor.parent;
                if (ancestor == null)
                    return null;
            }

            return ancestor;
        }

        public static void DestroyChildren(this Transform transform)
        {
            // Destroy is deferred until the end of the frame, so childCount and the child indices
            // stay stable during this loop.
            for (var i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i);
                Object.Destroy(child.gameObject);
            }
        }

        public static IEnumerable<Transform> GetChildrenRecursevely(this Transform transform)
        {
            // The starting transform itself is yielded first, then each child's subtree in order.
            yield return transform;
            foreach (Transform child in transform)
                foreach (Transform c in child.GetChildrenRecursevely())
                {
                    yield return c;
                }
        }

        public static IEnumerable<Transform> GetDescendantsWithComponent(this Transform transform, System.Type componentType)
        {
            // The starting transform is included when it has the component, so the results are not
            // limited to strict descendants.
            if (transform.GetComponent(componentType) != null)
                yield return transform;

            foreach (Transform child in transform)
                foreach (Transform c in child.GetDescendantsWithComponent(componentType))
                {
                    yield return c;
                }
        }
    }
}
