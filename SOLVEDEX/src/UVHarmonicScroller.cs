/*
 * Each frame, swings the main texture offset of this object's material along two independent sine
 * waves, one per axis.
 */
using UnityEngine;

public class UVHarmonicScroller : MonoBehaviour 
{
	[SerializeField] private float horizontalFrequency = 1.0f;
	[SerializeField] private float verticalFrequency = 1.0f;

	[SerializeField] private float horizontalAmplitude = 1.0f;
	[SerializeField] private float verticalAmplitude = 1.0f;

	[SerializeField] private float horizontalStartOffset;
	[SerializeField] private float verticalStartOffset;

	private MeshRenderer meshRenderer;

	private void Awake()
	{
		meshRenderer = GetComponent<MeshRenderer>();
	}

	private void Update()
	{
		// Frequency is in radians per second and the start offset in radians, so each offset stays
		// within ±amplitude.
		var uStep = horizontalAmplitude * Mathf.Sin (horizontalFrequency * Time.time + horizontalStartOffset);
		var vStep = verticalAmplitude * Mathf.Sin (verticalFrequency * Time.time + verticalStartOffset);
		// Renderer.material gives this renderer its own material instance, so other objects
		// sharing the material are unaffected.
		meshRenderer.material.mainTextureOffset = new Vector2 (uStep, vStep);
	}
}
