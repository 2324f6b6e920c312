/*
 * Plays character UI sounds by key from a map filled in Awake with the Victory and Idle clips; a
 * key whose clip is unassigned is left out, and PlaySound logs a warning for it.
 */
using System.Collections.Generic;
using UnityEngine;

public class UICharacterSounds : MonoBehaviour
{
    public const string Idle = "Idle";
    public const string Victory = "Victory";
    
    [SerializeField]
    private AudioClip _victorySound;
    [SerializeField]
    private AudioClip _idleSound;
    
    private AudioSource _source;
    private readonly Dictionary<string, AudioClip> _soundMap = new Dictionary<string, AudioClip>();
    
    void Awake()
    {
        // The AudioSource is taken from the same object; this class does not add one.
        _source = GetComponent<AudioSource>();
        
        AddSound(Victory, _victorySound);
        AddSound(Idle, _idleSound);
    }
    
    void AddSound(string key, AudioClip sound)
    {
        if (sound == null)
        {
            return;
        }
        
        _soundMap.Add(key, sound);
    }

    public void PlaySound(string soundKey)
    {
        if (_soundMap.TryGetValue(soundKey, out var sound))
        {
            // Swapping the clip on the shared AudioSource replaces any sound already playing.
            _source.clip = sound;
            _source.Play();
        }
        else
        {
            Debug.LogWarningFormat("No sound found for {0} key", soundKey);
        }
    }

    public void StopSound()
    {
        _source.Stop();
    }
}
