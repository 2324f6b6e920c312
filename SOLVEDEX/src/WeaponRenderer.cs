/*
 * Base renderer for weapons. It hides the world weapon object while the weapon is carried and
 * shows and positions it when it lies free. It also plays the fire sound once for each change it
 * sees in the weapon's fire counter.
 */
using UnityEngine;

public class WeaponRenderer : MonoBehaviour {

  [SerializeField]
  private GameObject weaponGo = null;

  [SerializeField]
  protected AudioSource weaponSound = null;

  protected Animator anim;
  protected int fireAnimHash;
  protected int timesFired;

  protected Transform _cachedTransform;

  protected virtual void Awake() {

    _cachedTransform = transform;
  }

  public virtual void Render(SOLVEDEX.Weapon weapon) {

    if (weapon.carrier != null) {

      weaponGo.SetActive(false);
    }

    else {

      weaponGo.SetActive(true);

      _cachedTransform.localPosition = weapon.pos.ToUnityVector();
    }

    if (timesFired != weapon.timesFired) {

      // A missing sound only skips playback; the counter still syncs.
      if (weaponSound != null) {

        // Play sound here
        weaponSound.Play();
      }
      timesFired = weapon.timesFired;
    }
  }
}
