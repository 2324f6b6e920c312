/*
 * Positions a windmill hazard, swaps its quad material when the type changes, and rotates the
 * blades to the angle of the normal.
 */
using UnityEngine;

public class WindmillHazardRenderer: MonoBehaviour {

  [SerializeField]
  private Transform bladeTransform = null;

  [SerializeField]
  private MeshRenderer quadRenderer = null;

  [SerializeField]
  private Material[] typeMaterialMap = null;

  private SOLVEDEX.WindmillType renderedType;

  public void Render(SOLVEDEX.WindmillHazard obj) {

    Render((Vector3)obj.pos.ToUnityVector(), (Vector3)obj.normal.ToUnityVector(), obj.Type);
  }

  public void Render(Vector3 pos, Vector3 normal, SOLVEDEX.WindmillType type) {

    transform.position = pos;

    // renderedType starts at the enum default, so a windmill of that type keeps the quad's
    // existing material.
    if (renderedType != type) {
      renderedType = type;
      quadRenderer.sharedMaterial = typeMaterialMap[(byte)type];
    }


    // Vector3.Angle returns 0 to 180, so the sign of y chooses the half-plane. For example, normal
    // (0,-1) gives -90, and y of exactly 0 counts as positive.
    float rotation = Vector3.Angle(Vector3.right, normal) * Mathf.Sign(normal.y);

    bladeTransform.localRotation = Quaternion.Euler(0, 0, rotation);
  }
}
