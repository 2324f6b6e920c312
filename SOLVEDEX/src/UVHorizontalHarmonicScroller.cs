/*
 * Each frame, swings only the horizontal texture offset of this object's material along a sine
 * wave.
 */
using UnityEngine;

public class UVHorizontalHarmonicScroller : MonoBehaviour 
{
	[SerializeField] private float horizontalFrequency = 1.0f;

	[SerializeField] private float horizontalAmplitude = 1.0f;

	[SerializeField] private float horizontalStartOffset;

	private MeshRenderer meshRenderer;

    float angularHorStartOffset;

	private void Awake()
	{
		meshRenderer = GetComponent<MeshRenderer>();

        // The start offset is given in cycles and turned into radians, e.g. 0.25 becomes π/2, a
        // quarter-cycle phase shift.
        angularHorStartOffset = horizontalStartOffset * 2 * Mathf.PI;
	}

	private void Update()
	{
		var uStep = horizontalAmplitude * Mathf.Sin (horizontalFrequency * Time.time + angularHorStartOffset);
        // Reads the current offset back so the vertical component stays as it is.
        Vector2 uvOffset = meshRenderer.material.mainTextureOffset;
        uvOffset.x = uStep;

        meshRenderer.material.mainTextureOffset = uvOffset;
	}


}
