/*
 * Scrolls a RawImage's UV rect at constant speeds, keeping its width and height.
 */
using UnityEngine;
using UnityEngine.UI;

public class UVImageScroller : MonoBehaviour 
{
	[SerializeField] private float horizontalScrollSpeed;
	[SerializeField] private float verticalScrollSpeed;

	private RawImage image;

	// Use this for initialization
	private void Awake () 
	{
		image = GetComponent<RawImage>();
	}

	// Update is called once per frame
	private void Update () 
	{
		float xCoord = Time.time * horizontalScrollSpeed;
		float yCoord =  Time.time * verticalScrollSpeed;

		// % 1 keeps each coordinate within one texture repeat; negative speeds give negative
		// values, because C# % keeps the sign.
		image.uvRect = new Rect (xCoord % 1, yCoord % 1, image.uvRect.width, image.uvRect.height);
	}
}
