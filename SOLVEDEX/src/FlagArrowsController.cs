/*
 * Each UpdateArrows call points a pooled HUD arrow, tinted by team, toward every flag that lies
 * outside a circle around the screen centre. The pool is prepared before the loop and unused
 * arrows are disabled after it, so arrows from the previous call are either reused or hidden.
 */
using UnityEngine;

/// <summary>
/// Renders arrows for flags that out of screen
/// </summary>
public class FlagArrowsController : MonoBehaviour
{
	public GameObject arrowPrefab;

	private SOLVEDEX.RenderPool<HUDArrow> arrowObjects;
	private TeamColors teamColors;

	void Awake()
	{
		arrowObjects = new SOLVEDEX.RenderPool<HUDArrow>(arrowPrefab, transform);
		teamColors = TeamColors.Load();
	}

	public void UpdateArrows(SOLVEDEX.GameState state, Camera cam)
	{
		// The pool is created in Awake, so calls that arrive before Awake do nothing.
		if (arrowObjects == null)
		{
			return;
		}
		
		
		arrowObjects.Prepare();

		foreach (SOLVEDEX.BaseObject obj in state.objects)
		{
			SOLVEDEX.Flag flag = obj as SOLVEDEX.Flag;
			if (flag == null)
			{
				continue;
			}

			Vector3 pos = flag.pos.ToUnityVector();
			Vector3 screenPos = cam.WorldToScreenPoint(pos);

			// Moves the origin to the screen centre. The test then uses a circle whose radius is
			// half the screen height: on a 1080 px tall screen, a flag 300 px right and 300 px up
			// gives 180000, which is under 540² = 291600, so it gets no arrow.
			screenPos.x -= Screen.width * 0.5f;
			screenPos.y -= Screen.height * 0.5f;
			
			// flag out of screen
			if (screenPos.sqrMagnitude > Screen.height * Screen.height * 0.25)
			{
				// The arrow's Z rotation is the direction from the centre, so a flag up and to the
				// right at equal distances gives 45 degrees.
				float angle = Mathf.Atan2(screenPos.y, screenPos.x);
				HUDArrow arrow = arrowObjects.Get();
				arrow.transform.localEulerAngles = new Vector3(0, 0, angle * Mathf.Rad2Deg);
				
				arrow.SetColor(teamColors.Get(flag.team));
			}
		}
		
		arrowObjects.DisableUnused();
	}
}
