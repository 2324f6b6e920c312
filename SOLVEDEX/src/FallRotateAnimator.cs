/*
 * Moves a UI element each frame with a constant horizontal speed and a vertical speed that changes
 * by a fixed acceleration, while spinning it about the screen-facing axis.
 */
using UnityEngine;

public class FallRotateAnimator : MonoBehaviour
{
    [SerializeField]
    private float acceleration;

    [SerializeField] private float rotationSpeed;

    [SerializeField]
    private float startSpeedY;

    [SerializeField]
    private float startSpeedX;


    private RectTransform cachedTransform;
    private float speedY;
    private float speedX;

    private void Awake()
    {
        cachedTransform = GetComponent<RectTransform>();
        speedY = startSpeedY;
        speedX = startSpeedX;
    }

    private void Update()
    {
        var currentPosition = cachedTransform.position;
        float time = Time.deltaTime;
        currentPosition.y += speedY * time;
        // Speed is updated after the position step, so the first frame moves at the start speed.
        speedY += acceleration * time;

        currentPosition.x += speedX  * time;

        cachedTransform.position = currentPosition;
        
        cachedTransform.Rotate(Vector3.forward * rotationSpeed * time);
    }
}
