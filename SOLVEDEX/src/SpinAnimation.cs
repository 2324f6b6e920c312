/*
 * Spins the object around z at 360 degrees per second, scaled by frame time.
 */
using UnityEngine;

public class SpinAnimation : MonoBehaviour
{
    private float speed = 360;
    void Update () {
        transform.Rotate(new Vector3(0, 0, speed) * UnityEngine.Time.deltaTime);
    }
}
