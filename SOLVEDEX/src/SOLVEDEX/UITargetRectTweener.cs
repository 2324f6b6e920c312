namespace SOLVEDEX
{
    using System.Collections;
    using UnityEngine;

    /// <summary>
    /// Slides this UI element from where it was laid out (back) to the place of the target rect
    /// (forth) and back, with a smooth step over the duration. Inactive, it jumps there at once.
    /// </summary>
    public class UITargetRectTweener : MonoBehaviour, IRectTweener
    {
        [SerializeField]
        private RectTransform _target;
        [SerializeField]
        private float _duration = 0.25f;

        private Vector3 _origin;
        private bool _originKept;

        public void MoveForth()
        {
            KeepOrigin();
            var parent = transform.parent;
            MoveTo(parent == null ? _target.position : parent.InverseTransformPoint(_target.position));
        }

        public void MoveBack()
        {
            KeepOrigin();
            MoveTo(_origin);
        }

        private void KeepOrigin()
        {
            if (_originKept)
                return;
            _origin = transform.localPosition;
            _originKept = true;
        }

        private void MoveTo(Vector3 localPosition)
        {
            StopAllCoroutines();
            if (!isActiveAndEnabled || _duration <= 0)
            {
                transform.localPosition = localPosition;
                return;
            }

            StartCoroutine(Slide(transform.localPosition, localPosition));
        }

        private IEnumerator Slide(Vector3 from, Vector3 to)
        {
            for (float time = 0; time < _duration; time += Time.deltaTime)
            {
                transform.localPosition = Vector3.Lerp(from, to, Mathf.SmoothStep(0, 1, time / _duration));
                yield return null;
            }

            transform.localPosition = to;
        }
    }
}
