/*
 * Positions a saw hazard and turns its particle holder to match the saw's travel direction.
 */
using SOLVEDEX;
using UnityEngine;

public class SawHazardRenderer : MonoBehaviour {

  private Transform particleSystemHolder;
  private Transform _cachedTransform;

  private void Awake() {

    particleSystemHolder = transform.Find("PSHolder");
    _cachedTransform = transform;
  }

  public void Render(SawHazard sawHazard) {

    _cachedTransform.localPosition = sawHazard.pos.ToUnityVector();


    // Rotate child
    float rotation = 0f;
    SOLVEDEX.Vec2 velocity = sawHazard.velocity;

    // Any leftward velocity gives 180 degrees, even with vertical motion. Otherwise the sign of y
    // picks -90 or 90, and pure rightward or zero velocity keeps 0.
    if (velocity.x < 0.0) {

      rotation = 180;
    } else if (velocity.y < 0.0) {

      rotation = -90;
    } else if (velocity.y > 0.0) {

      rotation = 90;
    }

    particleSystemHolder.localRotation = Quaternion.AngleAxis(rotation, Vector3.forward);

  }
}
