/*
 * Default move pad; this base version always reports 0, meaning no move.
 */
using UnityEngine;

public class BaseMovePadController : MonoBehaviour
{
	public virtual int GetState ()
	{
		return 0; //no move
	}
}
