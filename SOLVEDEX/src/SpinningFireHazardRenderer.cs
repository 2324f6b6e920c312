/*
 * Lays out a row of fire objects from the hazard's position along its normal. Each render
 * instantiates or destroys children so that the count matches floor(length*2).
 */
using System.Collections.Generic;
using UnityEngine;

public class SpinningFireHazardRenderer: MonoBehaviour {

  [SerializeField]
  private GameObject    firePrefab;

  private List<GameObject> fires = new List<GameObject>();

  public void Render(SOLVEDEX.SpinningFireHazard obj) {

    Render((Vector3) obj.pos.ToUnityVector(), (Vector3) obj.normal.ToUnityVector(), (float) obj.length);
  }

  public void Render(Vector3 pos, Vector3 normal, float length) {

    transform.position = pos;

    // For example, a length of 2.7 gives 5 fires.
    int fireCount = Mathf.FloorToInt(length * 2);

    while (fires.Count < fireCount) {

      GameObject fire = Instantiate(firePrefab);
      fire.transform.SetParent(transform, false);
      fires.Add(fire);
    }

    while (fires.Count > fireCount) {

      Destroy(fires[fires.Count-1]);
      fires.RemoveAt(fires.Count - 1);
    }

    // Spreads the fires from the origin so the last lands at normal*length; for example, length
    // 2.5 with 5 fires steps 0.625 apart.
    Vector3 segment = normal * (length / (fireCount-1));
    Vector3 firePos = new Vector3();

    // places the fire gameObjects evenly distributed along the normal
    for (int i = 0; i < fireCount; i++) {
      GameObject nextFire = fires[i];
      nextFire.transform.localPosition = firePos;

      firePos += segment;
    }

  }
}
