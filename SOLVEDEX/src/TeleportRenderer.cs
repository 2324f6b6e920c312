using UnityEngine;


public class TeleportRenderer : MonoBehaviour {

  [SerializeField]
  private AudioSource teleportSound = null;

  [SerializeField]
  private ParticleSystem[] _particleSystems = null;
  int timesUsed;

  private Transform _cachedTransform;

  private void Awake() {

    _cachedTransform = transform;

    // Need to play the particles on awake because of some unity bug with looping particles from prefabs
    foreach (ParticleSystem particleSystem in _particleSystems) {
      particleSystem.Play();
    }
  }

  public void Render(SOLVEDEX.Teleport teleport) {

    _cachedTransform.localPosition = teleport.pos.ToUnityVector();

    if (timesUsed != teleport.timesUsed) {

      teleportSound.Play();

      timesUsed = teleport.timesUsed;
    }
  }

}
