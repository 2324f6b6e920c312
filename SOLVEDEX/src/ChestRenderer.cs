/*
 * Moves a chest to its state position on each Render, and fires the Opened animation trigger once,
 * on the call where the chest goes from closed to opened.
 */
using UnityEngine;

public class ChestRenderer : MonoBehaviour
{
	private Transform cachedTransform;
	private GameObject spriteGo;
	private Animator chestAnimator;

	/// <summary>
	/// Starts false, so a chest that is already open on the first Render still plays the opening
	/// animation.
	/// </summary>
	private bool _prevOpened;

	private void Awake()
	{
		cachedTransform = transform;
		chestAnimator = cachedTransform.Find("Chest_1").GetComponent<Animator>();
	}

	public void Render(SOLVEDEX.Chest chest)
	{
		cachedTransform.localPosition = chest.pos.ToUnityVector();

		if (!_prevOpened && chest.Opened)
		{
			chestAnimator.SetTrigger("Opened");
		}

		_prevOpened = chest.Opened;
	}
}
