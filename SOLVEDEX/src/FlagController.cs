/*
 * Copy takes the flag's game state, plays the grab sound when a carrier appears and the capture
 * sound when the score rises, and stores the horizontal speed. LateUpdate then uses that stored
 * speed every frame to swing the stick and turn the cloth.
 */
using UnityEngine;

public class FlagController : MonoBehaviour
{
	[SerializeField]
	private AudioSource grabSound;
	
	[SerializeField]
	private AudioSource captureSound;
	
	[SerializeField]
	private MeshRenderer flagRenderer;
	
	private Transform _cachedTransform;
	private Material flagMaterial;
	private TeamColors teamColors;

	private bool hasCarrier;
	private int score;

	private int team = -1;

	private float stickAngle;
	private float stickAngularSpeed;

	private float flagXSpeed;
	private float clothAngle;

	void Awake()
	{
		teamColors = TeamColors.Load();
		flagMaterial = flagRenderer.material;
		_cachedTransform = transform;
	}

	public void Copy(SOLVEDEX.Flag flag)
	{
		// Both sounds fire only on changes, so the previous carrier and score are kept in fields
		// between calls.
		bool prevHasCarrier = hasCarrier;
		hasCarrier = flag.Carrier != null;

		if (!prevHasCarrier && hasCarrier)
		{
			grabSound.Play();
		}
		
		if (score < flag.Score)
		{
			captureSound.Play();
		}
		score = flag.Score;

		if (team != flag.team)
		{
			team = flag.team;
			flagMaterial.color = teamColors.Get(team);
		}

		flagXSpeed = (float) flag.velocity.x;

		Vector3 pos = flag.pos.ToUnityVector();
		_cachedTransform.localPosition = pos;
	}

	void LateUpdate()
	{
		// Works as a damped spring: horizontal speed pushes the stick, the -50 term pulls it back
		// toward upright, and the 0.95 factor drains speed every frame.
		stickAngularSpeed += flagXSpeed * 10000 * Time.deltaTime;
		stickAngularSpeed -= stickAngle * 50 * Time.deltaTime;
		stickAngularSpeed *= 0.95f;

		stickAngle += stickAngularSpeed * Time.deltaTime;
		// At ±45 degrees the speed is also zeroed, so the stick stops at the limit instead of
		// pressing past it.
		if (stickAngle > 45)
		{
			stickAngle = 45;
			stickAngularSpeed = 0;
		}
		else if (stickAngle < -45)
		{
			stickAngle = -45;
			stickAngularSpeed = 0;
		}

		// Nothing pulls the cloth back: at flagXSpeed 0.01 and a 0.02 s frame it turns 2 degrees
		// per frame, then holds its angle within 0 to 180 once the speed is zero.
		clothAngle += flagXSpeed * 10000 * Time.deltaTime;
		if (clothAngle < 0)
		{
			clothAngle = 0;
		}
		else if (clothAngle > 180)
		{
			clothAngle = 180;
		}
		
		_cachedTransform.localRotation = Quaternion.AngleAxis(stickAngle, Vector3.forward) *
		                                 Quaternion.AngleAxis(clothAngle, Vector3.up);
	}
}
