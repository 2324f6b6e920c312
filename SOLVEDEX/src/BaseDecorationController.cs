/*
 * Base class for background components that react to game state events each frame.
 */
using System.Collections.Generic;
using SOLVEDEX;
using UnityEngine;

public abstract class BaseDecorationController : MonoBehaviour
{
	public abstract void Render(List<BaseGameStateEvent> stateEvents);
}
