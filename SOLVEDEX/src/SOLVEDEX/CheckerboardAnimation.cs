/*
 * Scrolls a RawImage's UV rect every frame in a direction that rotates steadily, starting from a
 * random angle, so the texture drifts along a circling path.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class CheckerboardAnimation : MonoBehaviour
    {
        private RawImage rawImage;
        private float angle;
        [SerializeField] private float scrollSpeed = 1f;
        [SerializeField] private float directionSpeed = 180f;


        private void Start()
        {
            rawImage = GetComponent<RawImage>();
            // The integer overload of Random.Range is used, so the start angle is a whole degree
            // from 0 to 359.
            angle = Random.Range(0, 360);
        }

        private void Update()
        {
            var rect = rawImage.uvRect;
            float delta = Time.deltaTime;
            angle += directionSpeed * delta;

            var radians = angle * Mathf.Deg2Rad;

            // At an angle of 90 degrees the cosine is 0, so that frame moves the UVs only along y
            // by delta × scrollSpeed.
            float shiftX = Mathf.Cos(radians) * delta * scrollSpeed;
            float shiftY = Mathf.Sin(radians) * delta * scrollSpeed;

            rect.x += shiftX;
            rect.y += shiftY;

            rawImage.uvRect = rect;
        }
    }
}
