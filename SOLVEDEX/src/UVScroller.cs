/*
 * Scrolls this object's material texture offset at constant speeds on both axes.
 */
using UnityEngine;

public class UVScroller : MonoBehaviour 
{
	[SerializeField] private float horizontalScrollSpeed;
	[SerializeField] private float verticalScrollSpeed;

	private MeshRenderer meshRenderer;

	// Use this for initialization
	private void Awake () 
	{
		meshRenderer = GetComponent<MeshRenderer>();
	}
	
	// Update is called once per frame
	private void Update () 
	{
		float xCoord = Time.time * horizontalScrollSpeed;
		float yCoord =  Time.time * verticalScrollSpeed;

		// Wrapping with % 1 keeps the offset within (-1, 1) as Time.time grows.
		meshRenderer.material.mainTextureOffset = new Vector2 (xCoord % 1, yCoord % 1);
	}
}
