/*
 * Loads a per-level background prefab as a child of this object and positions it. Render rebuilds
 * the background only when the tilemap's backgroundId changes. It re-centres and rescales the
 * background only when the level id changes. On every call it forwards state events to the
 * background's decoration controller, if there is one. Both cached ids start at -1, so the first
 * Render does both the build and the setup.
 */
using System.Collections.Generic;
using SOLVEDEX;
using UnityEngine;

public class BackgroundRenderer : MonoBehaviour
{
    private Transform backgroundTransform;
    private BaseDecorationController _decorationController;
    
    /// <summary>
    /// -1 is a sentinel, so the first comparison with any real id counts as a change.
    /// </summary>
    private int renderedBackgroundId = -1;
    private int renderedLevelId = -1;

    public static BackgroundRenderer Create(Transform parent)
    {
        GameObject prefab = Resources.Load<GameObject>("Backgrounds/BackgroundRenderer");
        GameObject backgroundRendererGo = Instantiate(prefab, parent);
        return backgroundRendererGo.GetComponent<BackgroundRenderer>();
    }

    public void Render(TileMap tileMap, List<BaseGameStateEvent> stateEvents)
    {
		if (renderedBackgroundId != tileMap.backgroundId)
        {
            // Instantiation runs before setup because SetupBackgroundTransform acts on
            // backgroundTransform. When the background and the level change together, the new
            // object is positioned in the same call.
            InstantiateBackground(tileMap.backgroundId);
			// The id is stored even when the prefab was not found. A missing prefab is therefore
			// warned about once, not on every frame.
			renderedBackgroundId = tileMap.backgroundId;
        }
        if (renderedLevelId != tileMap.id)
        {
            SetupBackgroundTransform(tileMap);
            renderedLevelId = tileMap.id;
        }
        if (_decorationController != null && stateEvents != null)
        {
            _decorationController.Render(stateEvents);
        }
    }

	private void InstantiateBackground(int backgroundId)
	{
		// Only one background is kept: the previous instance is destroyed before the next one is
		// loaded.
		if (backgroundTransform != null)
		{
			Destroy(backgroundTransform.gameObject);
		}
		// For example, id 3 loads "Backgrounds/BackgroundPrefab3".
		string assetPath = "Backgrounds/BackgroundPrefab" + backgroundId;
		GameObject background = Resources.Load<GameObject>(assetPath);
        if(background == null)
        {
            Debug.LogWarning(("For background id = " + backgroundId + " prefab is not found"));
        }
        else
        {
            GameObject backgroundObj = Instantiate(background);
            backgroundTransform = backgroundObj.transform;
            // Passing false for worldPositionStays keeps the prefab's local transform relative to
            // this renderer.
            backgroundTransform.SetParent(transform, false);
            _decorationController = backgroundObj.GetComponent<BaseDecorationController>();            
        }
	}

    private void SetupBackgroundTransform(TileMap tileMap)
    {
        if (backgroundTransform == null)
        {
            return;
        }
        // Centres the background on the map: a 40x20 tile map gives (20, 10). The z of 0.51 sits
        // just behind the z = 0 plane.
        float bgCenterX = (float) tileMap.MapWidth / 2f;
        float bgCenterY = (float) tileMap.MapHeight / 2f;
        float z = 0.51f;
        backgroundTransform.localPosition = new Vector3(bgCenterX, bgCenterY, z);
        BackgroundRescaler rescaler = backgroundTransform.GetComponent<BackgroundRescaler>();
        if (rescaler != null)
        {
            rescaler.RescaleForTileMap(tileMap);
        }
    }
}
