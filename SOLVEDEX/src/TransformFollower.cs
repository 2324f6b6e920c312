/*
 * Copies the followed transform's position onto this object every LateUpdate, in edit mode too;
 * rotation and scale are left alone.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TransformFollower : MonoBehaviour
{
    [SerializeField]
    private Transform _transformToFollow;
    private Transform _cachedTransform;

    private void Start()
    {
        _cachedTransform = transform;
    }

    private void LateUpdate()
    {
        if (_transformToFollow != null)
        {
            _cachedTransform.position = _transformToFollow.position;
        }
    }
}
