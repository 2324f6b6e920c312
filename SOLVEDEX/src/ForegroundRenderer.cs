/*
 * Keeps the foreground prefab and the placed decorations in step with the tile map. Render
 * rebuilds the foreground when its id changes, and when the level id changes it re-centres the
 * foreground and rebuilds the decorations; it then passes state events to every decoration
 * controller found. Prefabs are loaded by path from Resources and parented under this object, and
 * a missing prefab is logged and skipped. Both ids start at -1, so the first Render builds
 * everything.
 */
using System.Collections.Generic;
using UnityEngine;

public class ForegroundRenderer : MonoBehaviour
{
    private GameObject _foregroundGo;
    private BaseDecorationController _foregroundDecorationController;

    private List<BaseDecorationController> _decorationControllers = new List<BaseDecorationController>();
    private List<GameObject> _decorationObjects = new List<GameObject>();

    private int renderedForegroundId = -1;
    private int renderedLevelId = -1;

    /// <summary>
    /// Loads the renderer prefab from Resources and returns the ForegroundRenderer component on its
    /// root object.
    /// </summary>
    public static ForegroundRenderer Create(Transform parent)
    {
        var foregroundPrefab = Resources.Load<GameObject>("Foregrounds/ForegroundRenderer");
        var foregroundGo = Instantiate(foregroundPrefab, parent);
        return foregroundGo.GetComponent<ForegroundRenderer>();
    }

    public void Render(SOLVEDEX.TileMap tileMap, List<SOLVEDEX.BaseGameStateEvent> stateEvents)
    {
        // The foreground is rebuilt before the level check, so on a first or combined change
        // SetupForegroundTransform positions the new object.
        if (renderedForegroundId != tileMap.foregroundId)
        {
            InstantiateForegroundDecoration(tileMap.foregroundId);
            renderedForegroundId = tileMap.foregroundId;
        }

        if (renderedLevelId != tileMap.id)
        {
            SetupForegroundTransform(tileMap);
            InstantiateDecorationObjects(tileMap);
            renderedLevelId = tileMap.id;
        }
        
        // A null event list still allows the rebuilds above; it only skips forwarding.
        if (stateEvents != null)
        {
            if (_foregroundDecorationController != null)
            {
                _foregroundDecorationController.Render(stateEvents);
            }
        
            foreach (var decorationController in _decorationControllers)
            {
                decorationController.Render(stateEvents);
            }
        }
    }

    private void InstantiateDecorationObjects(SOLVEDEX.TileMap tileMap)
    {
        // The controllers belong to the old objects, so both lists are emptied and the old objects
        // destroyed before the new level's decorations are created.
        _decorationControllers.Clear();
        
        foreach (GameObject decorationObject in _decorationObjects)
        {
            Destroy(decorationObject);
        }

        _decorationObjects.Clear();

        foreach (var namedLevelDecoration in tileMap.GetNamedDecorations())
        {
            GameObject decorationObject = InstantiateDecoration("Decorations/" + namedLevelDecoration.Template.PrefabName);
            
            if (decorationObject != null)
            {
                var pos = namedLevelDecoration.Position;
                var t = decorationObject.transform;
                t.localPosition = new Vector3((float) pos.x, (float) pos.y, 0);

                // Only scalable templates take the level width and height; other decorations keep
                // their prefab scale.
                if (namedLevelDecoration.Template.Scalable)
                {
                    t.localScale = new Vector3((float) namedLevelDecoration.Width, (float) namedLevelDecoration.Height, 1);
                }

                // The level rotation is negated for Unity's Z axis, so 90 in level data becomes
                // -90 degrees here.
                t.localRotation = Quaternion.Euler(0, 0, -(float) namedLevelDecoration.Rotation);
                
                _decorationObjects.Add(decorationObject);

                // Decorations without a BaseDecorationController are still tracked for later
                // destruction but receive no events.
                var decorationController = decorationObject.GetComponent<BaseDecorationController>();
                if (decorationController != null)
                {
                    _decorationControllers.Add(decorationController);
                }
            }
        }
    }

    private void InstantiateForegroundDecoration(int foregroundId)
    {
        if (_foregroundGo != null)
        {
            Destroy(_foregroundGo);
        }
        
        // The id is appended to the path, so foreground id 3 loads Foregrounds/ForegroundPrefab3.
        _foregroundGo = InstantiateDecoration("Foregrounds/ForegroundPrefab" + foregroundId);
        if (_foregroundGo != null)
        {
            _foregroundDecorationController = _foregroundGo.GetComponent<BaseDecorationController>();
        }
    }

    private GameObject InstantiateDecoration(string prefabName)
    {
        GameObject decorationsPrefab = Resources.Load<GameObject>(prefabName);
        if (decorationsPrefab == null)
        {
            Debug.LogErrorFormat("Decoration prefab {0} is not found", prefabName);
            return null;
        }

        GameObject decorationGo = Instantiate(decorationsPrefab);
        // Passing false keeps the prefab's local position, rotation and scale relative to this
        // renderer.
        decorationGo.transform.SetParent(transform, false);

        return decorationGo;
    }

    private void SetupForegroundTransform(SOLVEDEX.TileMap tileMap)
    {
        if (_foregroundGo == null)
        {
            return;
        }
        
        // Centres the foreground on the map: a 40 by 20 map puts it at (20, 10, 0.5).
        var x = (float)tileMap.MapWidth / 2f;
        var y = (float)tileMap.MapHeight / 2f;
        var z = 0.5f;
        _foregroundGo.transform.localPosition = new Vector3(x, y, z);
    }

}
