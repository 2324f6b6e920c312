/*
 * Moves a lava hazard to its position, points it up or down by vertical velocity, and plays the
 * splash sound when the hazard's soundCount changes.
 */
using SOLVEDEX;
using UnityEngine;

public class JumpingLavaHazardRenderer : MonoBehaviour, ICustomRenderer
{
    [SerializeField] 
    private AudioSource splashSound;

    private Transform _cachedTransform;
    /// <summary>
    /// The check is for inequality, so a byte wrapping from 255 to 0 still counts. Several
    /// increments between renders play only once.
    /// </summary>
    private byte soundCount = 0;

    private void Awake()
    {
        _cachedTransform = transform;
    }

    public void Render(JumpingLavaHazard jumpingLavaHazard)
    {
        this.Render((Vector3) jumpingLavaHazard.pos.ToUnityVector(),
            (jumpingLavaHazard.velocity.y > 0d));

        if (jumpingLavaHazard.soundCount != soundCount)
        {
            splashSound.Play();
            soundCount = jumpingLavaHazard.soundCount;
        }
    }

    private void Render(Vector3 pos, bool directionUp)
    {
        _cachedTransform.localPosition = pos;
        // Positive y velocity gives 0 degrees about z. Zero or negative velocity turns the hazard
        // 180 degrees.
        var yAngle = directionUp ? -0f : 180f;
        _cachedTransform.localEulerAngles = new Vector3(0, 0, yAngle);
    }

    public float GetDestroyDelay()
    {
        return 1f;
    }
}
