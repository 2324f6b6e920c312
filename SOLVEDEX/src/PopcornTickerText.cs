/*
 * A MonoBehaviour whose only method, ScrollCellIndex, has an empty body.
 */
using UnityEngine;

public class PopcornTickerText : MonoBehaviour {
	void ScrollCellIndex(int index) {
		
	}
}
