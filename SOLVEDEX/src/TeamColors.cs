/*
 * Supplies per-team colors from a serialized array on the TeamColors resource prefab, falling back
 * to white for indices outside the array.
 */
using UnityEngine;

public class TeamColors : MonoBehaviour {

	[SerializeField]
	private Color[] colors;

	public static TeamColors Load() {

		return Resources.Load<GameObject>("TeamColors").GetComponent<TeamColors>();
	}

	public Color Get(int team) {

		if (team < 0 || team >= colors.Length) {

			return Color.white;
		}

		return colors[team];
	}
}
