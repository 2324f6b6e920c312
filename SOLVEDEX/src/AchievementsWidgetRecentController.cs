/*
 * Fills the "recently earned" strip. Awake creates one achievement widget per anchor and sorts the
 * widgets by how close they are to the leading anchor, so slot 0 is the nearest one. Init then
 * asks the cache for at most that many recent achievements and hands them out in order. Slots left
 * over after the list ends get a null config and a null state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PBConfig;
using PBGame;
using UnityEngine;

public class AchievementsWidgetRecentController : MonoBehaviour
{
    [SerializeField] private RectTransform[] _anchors; 
    private AchievementsWidgetController[] _recent;
    [SerializeField] private RectTransform _anchorLeading;
    
    private AchievementsScreenController _screenController;
    
    public void Init(AchievementsScreenController.ITabCache cache)
    {
        IEnumerable<AchievementsConfig> recent = cache.GetLastAchieved(_recent.Length);
        Debug.Log(recent.ToText("<color=red>last achieved</color>", a => string.Format("{0}: {1}", a.Uid, _screenController.AppController.AchievementsManager.GetState(a).State())));
        var e = recent.GetEnumerator();
        // The enumerator moves forward once per slot, so slots fill in sorted order from the
        // leading anchor outward.
        Array.ForEach(_recent, a =>
        {
            PBConfig.AchievementsConfig config = e.MoveNext() ? e.Current : null;
            bool ratio;
            a.Type = config.AchievementType(out ratio);
            a.OverrideBackFrameBehavior = true;
            a.Selectable = false;
            a.Init(cache.ScreenController, config, object.ReferenceEquals(null, config) ? null : cache.GetState(config), false, false);
        });
    }

    private void Awake()
    {
        _screenController = transform.GetComponentInParent<AchievementsScreenController>();
        _recent = new AchievementsWidgetController[_anchors.Length];
        for(int i = 0; i < _anchors.Length; i++)
        {
            _recent[i] = _screenController.CreateWidget<AchievementsWidgetController>(_anchors[i], false);
        }
        // Sorting here, after all widgets are placed, depends on their world positions at Awake
        // time.
        Array.Sort(_recent, new DistanceComparer(_anchorLeading.position));
    }

    /// <summary>
    /// Orders widgets by squared distance from the leading point, nearest first.
    /// </summary>
    private class DistanceComparer : IComparer
    {
        private readonly Vector3 _leading;
        
        public DistanceComparer(Vector3 leading)
        {
            _leading = leading;
        }

        public int Compare(object x, object y)
        {
            // The difference of squared distances is rounded to an int, so close pairs count as
            // equal. For example, 10.2 against 10.6 gives -0.4, which rounds to 0.
            return Mathf.RoundToInt((_leading - (x as AchievementsWidgetController).transform.position).sqrMagnitude - (_leading - (y as AchievementsWidgetController).transform.position).sqrMagnitude);
        }
    }
}
