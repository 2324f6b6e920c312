/*
 * Places a bullet sprite at the bullet's simulated position and faces it by horizontal velocity.
 */
using UnityEngine;

public class BulletRenderer : MonoBehaviour
{
    private UnityEngine.Transform cachedTransform;
    private GameObject spriteGo;

    private static Quaternion flippedRotation = Quaternion.Euler(0f, 180f, 0f);

    private static Quaternion normalRotation = Quaternion.identity;

    void Awake ()
    {
        cachedTransform = transform;    
    }

    public void Render(SOLVEDEX.Bullet bullet)
    {
        // A negative x velocity keeps the default rotation. Zero or positive velocity turns the
        // sprite 180° about y to mirror it.
        cachedTransform.localRotation = bullet.velocity.x < 0 ? normalRotation : flippedRotation;
        cachedTransform.localPosition = bullet.pos.ToUnityVector();
    }
}
