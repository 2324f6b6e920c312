/*
 * Places a flag base and tints its mesh with the team colour, setting the material colour only
 * when the team changes.
 */
using UnityEngine;

public class FlagBaseRenderer : MonoBehaviour
{
	private Material material;
	private TeamColors teamColors;
	
	/// <summary>
	/// -1 makes the first Render set the colour, unless the base's team is also -1.
	/// </summary>
	private int team = -1;
	private Transform _cachedTransform;

	void Awake()
	{
		_cachedTransform = transform;
		material = GetComponentInChildren<MeshRenderer>().material;
		teamColors = TeamColors.Load();
	}

	public void Render(SOLVEDEX.FlagBase obj)
	{
		if (team != obj.team)
		{
			team = obj.team;
			material.color = teamColors.Get(team);
		}

		_cachedTransform.localPosition = obj.pos.ToUnityVector();
	}
}
