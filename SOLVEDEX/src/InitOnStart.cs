/*
 * Refills the required LoopScrollRect's cells once at Start, after the Awake calls have finished.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(LoopScrollRect))]
[DisallowMultipleComponent]
public class InitOnStart : UnityEngine.MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		GetComponent<LoopScrollRect> ().RefillCells ();
	}
}
