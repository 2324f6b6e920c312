/*
 * Blinks an Image between its starting color and a blink color a set number of times with a
 * DOTween sequence, each blink spending half of _blinkTime in each direction.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    [RequireComponent(typeof(Image))]
    public class ImageBlinker : MonoBehaviour
    {
        [SerializeField]
        private float _blinkTime;
        [SerializeField]
        private int _blinksCount;
        [SerializeField]
        private Color _blinkColor;

        private Image _image;
        /// <summary>
        /// Captured in Awake, so blinking returns to the color the image had at startup, not the
        /// one it has when StartBlinking runs.
        /// </summary>
        private Color _originalColor;
        private Sequence _sequence;

        void Awake()
        {
            _image = GetComponent<Image>();
            _originalColor = _image.color;
        }

        public void StartBlinking()
        {
            StopBlinking();
            _sequence = DOTween.Sequence();
            for (int i = 0; i < _blinksCount; i++)
            {
                _sequence.Append(_image.DOColor(_blinkColor, _blinkTime * .5f));
                _sequence.Append(_image.DOColor(_originalColor, _blinkTime * .5f));
            }

            _sequence.OnComplete(() =>
            {
                _image.color = _originalColor;
                _sequence = null;
            });
        }

        public void StopBlinking()
        {
            if (_sequence == null)
            {
                return;
            }
            
            // Killing with completion jumps the tweens to their end, leaving the image on the
            // original color.
            _sequence.Kill(true);
            _sequence = null;
        }
    }
}
