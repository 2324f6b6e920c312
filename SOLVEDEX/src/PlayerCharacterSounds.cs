/*
 * Holds per-character sound clips set in the inspector; PlayerRenderer reads it from the
 * instantiated skin prefab to pick jump, air-jump, idle, death and stun sounds.
 */
using SOLVEDEX;
using UnityEngine;

public class PlayerCharacterSounds : MonoBehaviour
{
    [SerializeField]
    private AudioClip jumpClip;
    [SerializeField]
    private AudioClip airJumpClip;
    [SerializeField]
    private AudioClip idleClip;
    [SerializeField]
    private AudioClip deathClip;
    [SerializeField]
    private AudioClip stunClip;

    public AudioClip GetJumpSound()
    {
        return jumpClip;
    }

    public AudioClip GetAirJumpSound()
    {
        return airJumpClip;
    }

    public AudioClip GetIdleSound()
    {
        return idleClip;
    }

    public AudioClip GetDeathSound()
    {
        return deathClip;
    }

    public AudioClip GetStunSound()
    {
        return stunClip;
    }
}
