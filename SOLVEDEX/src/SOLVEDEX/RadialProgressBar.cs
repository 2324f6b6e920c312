/*
 * Drives a filled Image as a radial bar. _value is the single source of truth, and Update copies
 * it to fillAmount every frame. Fill and Unfill cancel any running coroutine, then either jump to
 * the end when time is zero or start FillCoroutine with a constant speed that reaches 1 or 0 in
 * the given time. IsFilling reports whether that coroutine is still moving.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    [RequireComponent(typeof(Image))]
    public class RadialProgressBar : MonoBehaviour
    {
        private Image _filledImage;
        private Coroutine _fillCoroutine;
        [Range(0, 1)]
        [SerializeField]
        private float _value = 0f;

        public float Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Clamped to 0..1 so fillAmount stays in its valid range.
                _value = Mathf.Clamp01(value);
            }
        }

        public bool IsFilling { get; private set; }

        private void Awake()
        {
            _filledImage = GetComponent<Image>();
        }

        private void Update()
        {
            _filledImage.fillAmount = _value;
        }

        public void Fill(float time)
        {
            StopFillCoroutine();

            if (time == 0f)
            {
                _value = 1f;
                return;
            }

            // Speed is the remaining distance per second. For example, a value of 0.25 filled over
            // 1.5 seconds moves 0.5 per second.
            float speed = (1f - _value) / time;

            // avoid lag froccing an 'overfill'
            if (Math.Abs(speed) < 0.01f)
            {
                return;
            }

            _fillCoroutine = StartCoroutine(FillCoroutine(speed));
        }

        public void Unfill(float time)
        {
            StopFillCoroutine();

            if (time == 0f)
            {
                _value = 0f;
                return;
            }

            // Negative speed drains the bar. For example, a value of 0.8 over 2 seconds gives -0.4
            // per second.
            float speed = -_value / time;

            // avoin lag forcing an 'underfill'
            if (Math.Abs(speed) < 0.01f)
            {
                return;
            }

            _fillCoroutine = StartCoroutine(FillCoroutine(speed));
        }

        private IEnumerator FillCoroutine(float speed)
        {
            IsFilling = true;

            // The first step runs before the loop check because an Unfill starting at 1 or a Fill
            // starting at 0 would otherwise fail the open-interval test and never move.
            _value += speed * Time.deltaTime;

            yield return null;

            // Stop when we are full or empty
            while (_value < 1f && _value > 0f)
            {
                _value += speed * Time.deltaTime;
                yield return null;
            }

            // The last frame usually overshoots past 0 or 1, so the value is clamped back into
            // range.
            _value = Mathf.Clamp01(_value);

            IsFilling = false;
        }

        private void StopFillCoroutine()
        {
            if (_fillCoroutine != null)
            {
                StopCoroutine(_fillCoroutine);
                _fillCoroutine = null;
                IsFilling = false;
            }
        }

        /// <summary>
        /// Refreshes the image in the editor when the serialized value changes, since Update does
        /// not run there.
        /// </summary>
        private void OnValidate()
        {
            if (_filledImage == null)
            {
                _filledImage = GetComponent<Image>();
            }

            _filledImage.fillAmount = _value;
        }
    }
}
