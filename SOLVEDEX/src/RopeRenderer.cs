/*
 * Draws a carried rope weapon each frame as a hook object and a two-point line running from the
 * carrier's rope gun to the hook. Awake runs the base class first so that the cached transform
 * exists before child lookups. Render applies the base weapon rendering, then shows or hides the
 * hook and line together.
 */
using UnityEngine;

public class RopeRenderer : WeaponRenderer {

  // Cache
  private LineRenderer _lineRenderer;
  private Transform _hookTransform;
  private Transform _hookChildTransform;

  protected override void Awake() {

    base.Awake();

    _lineRenderer = _cachedTransform.Find("Line").GetComponent<LineRenderer>();
    _hookTransform = _cachedTransform.Find("HookObj");
    _hookChildTransform = _hookTransform.Find("Hook");
  }

  public override void Render(SOLVEDEX.Weapon weapon) {

    base.Render(weapon);

    if (weapon.carrier != null && !weapon.carrier.IsDead()) {

      SOLVEDEX.Rope rope = weapon as SOLVEDEX.Rope;

      // The hook and line stay hidden while the rope is Off or Starting, and are shown in every
      // other state.
      bool isVisible = rope.State != SOLVEDEX.Rope.RopeState.Off && rope.State != SOLVEDEX.Rope.RopeState.Starting;

      Vector2 hookPoint = rope.HookPosition.ToUnityVector();
      SOLVEDEX.Vec2 gunPoint = rope.CarriedRopeGunPos;

      _hookTransform.position = hookPoint;

      SOLVEDEX.Vec2 toHook =rope.HookPosition - rope.carrier.pos;
      SOLVEDEX.Vec2 hookUp = toHook.Perp();

      // Make sure Vec2 isn't 0 since converting it to unity vector could throw exception.
      if (hookUp.Equals(SOLVEDEX.Vec2.Zero) || toHook.Equals(SOLVEDEX.Vec2.Zero)) {
        isVisible = false;
      }

      _hookTransform.gameObject.SetActive(isVisible);
      _lineRenderer.gameObject.SetActive(isVisible);

      if (!isVisible) {
        return;
      }

      Vector2 hookUpUnity = hookUp.ToUnityVector();
      Vector2 toHookUnity = toHook.ToUnityVector();

      // The hook's forward axis points along the perpendicular of the carrier-to-hook vector, with
      // that vector itself as up.
      _hookTransform.localRotation = Quaternion.LookRotation(hookUpUnity, toHookUnity);

      _lineRenderer.SetPosition(0, gunPoint.ToUnityVector());
      // The line ends at the Hook child rather than HookObj, so it follows the child's offset
      // after the rotation set above.
      _lineRenderer.SetPosition(1, _hookChildTransform.position);

    }

    else {

      // A missing or dead carrier hides both parts whatever the rope state.
      _hookTransform.gameObject.SetActive(false);
      _lineRenderer.gameObject.SetActive(false);
    }
  }
}
