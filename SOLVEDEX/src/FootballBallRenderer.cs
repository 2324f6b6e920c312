/*
 * Places the football and rotates its image child. While the ball is carried, the image is offset
 * toward the side the carrier faces, and the respawn sound plays whenever the spawn count rises.
 */
using UnityEngine;

public class FootballBallRenderer : MonoBehaviour
{
	[SerializeField]
	private AudioSource respawnSound;
	
	private Transform ballImageTransform;

	private int timesSpawned;

	void Awake()
	{
		ballImageTransform = transform.Find("Ball").transform;
	}

	public void Render(SOLVEDEX.FootballBall footballBall)
	{
		transform.position = footballBall.pos.ToUnityVector();

		// With Carrier.direction 1 the image sits at (0.21, -0.21); with -1 it moves to (-0.21,
		// -0.21).
		ballImageTransform.localPosition = footballBall.Carrier != null ? new Vector3(0.21f * footballBall.Carrier.direction, -0.21f, 0) : Vector3.zero;
		ballImageTransform.localRotation = Quaternion.Euler(0f, 0f, (float) footballBall.angle);

		if (footballBall.timesSpawned > timesSpawned)
		{
			respawnSound.Play();
			timesSpawned = footballBall.timesSpawned;
		}
	}
}
