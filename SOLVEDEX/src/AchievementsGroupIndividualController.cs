/*
 * Shows achievement widgets as rows in a recycling scroll list. Init must run first: it finds the
 * parent screen controller, takes a colour palette entry and keeps the tab cache. AddGroup then
 * turns a list of uids into one row of config and state entries. The scroll controller calls Get
 * and Put, which are registered in Awake, to build or recycle row objects. Get binds each entry to
 * a widget and Put blanks them, and pooled rows wait on a stack until ClearAssetCache destroys
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.GameAssets.Scripts.Achievements;
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using Assets.GameAssets.UI._UITests;
using Assets.GameAssets.UI.Achievements;
using PBConfig;
using PBGame;
using UnityEngine;
using UnityEngine.UI;

public class AchievementsGroupIndividualController : ScrollController<AchievementsRowItemData>, IItemFactory<AchievementsRowItemData>, IEnumerable<AchievementsRowData>
{
    private AchievementsScreenController _screenController;
    private AchievementsScreenController.ITabCache _cache;

    /// <summary>
    /// Holds one colour, from Init, so AddGroup's cycling index always lands on 0.
    /// </summary>
    private Color[] _colors;
    private int _colorIndex;
    /// <summary>
    /// Rows deactivated by Put, popped again by Get before any new instance is made.
    /// </summary>
    private readonly Stack<IScrollItem> _itemsCache = new Stack<IScrollItem>();

    /// <summary>
    /// Searches all rows in order and returns the widget last bound to the first entry whose config
    /// uid matches, or null when nothing matches or no widget was bound yet.
    /// </summary>
    public AchievementsWidgetController this[string uid]
    {
        get
        {
            var foundData = Data.SelectMany(a => a).ToArray().FirstOrDefault(a => string.Equals(a?.Config?.Uid, uid));
            return foundData?.Controller;
        }
    }

    /// <summary>
    /// The config must not be null, since its Uid is read directly.
    /// </summary>
    public AchievementsWidgetController this[AchievementsConfig config]
    {
        get
        {
            return this[config.Uid];
        }
    }

    /// <summary>
    /// AddGroup depends on the palette and cache set here, so this must come first.
    /// </summary>
    public void Init(AchievementsScreenController.ITabCache cache)
    {
        _screenController = GetComponentInParent<AchievementsScreenController>();

        _colors = new Color[] { _screenController.AppController.AppSettings.GetAchievementsColorPalete().IndividualBase };

        _cache = cache;
    }

    public void AddGroup(IEnumerable<string> group)
    {
        // With one colour, (0 + 1) % 1 = 0 on every call.
        _colorIndex = (_colorIndex + 1) % _colors.Length;

        var groupData = new AchievementsRowItemData();

        var allConfigs = _cache.GetAll().ToArray();

        // Uids keep their order, and a uid with no matching config yields a null Config, which
        // InitWidget shows as a hidden, unselectable widget.
        foreach (var config in group.Select(@_ => Array.Find(allConfigs, __ => string.Equals(__.Uid, @_))))
        {
            groupData.Add(new AchievementsRowData { Config = config, State = _cache.GetState(config), Color = _colors[_colorIndex] });
        }

        // Adds the row to the base controller's Data, which the indexers and the enumerator
        // search.
        Add(groupData);
    }

    IEnumerator<AchievementsRowData> IEnumerable<AchievementsRowData>.GetEnumerator()
    {
        return Data.SelectMany(a => a).GetEnumerator();
    }

    /// <summary>
    /// Plays a sound that suits the movement before the base creates it: bouncing at top or bottom
    /// plays the locked tap, and hops play a swipe. Other movement types are silent.
    /// </summary>
    protected override T CreateMovement<T>()
    {
        if(typeof(T) == typeof(BouncingTopMovement))
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.LockedContentTap);
        }

        if(typeof(T) == typeof(OneItemHopUpMovement))
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.Swipe);
        }

        if(typeof(T) == typeof(BouncingBottomMovement))
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.LockedContentTap);
        }

        if(typeof(T) == typeof(OneItemHopDownMovement))
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.Swipe);
        }

        return base.CreateMovement<T>();
    }

    public void InitWidget(AchievementsWidgetController widget, AchievementsConfig config, AchievementsState state, bool performAnimation)
    {
        var overrideBackFrameBehavior = false;
        // For a null config the out flag stays false and the type is Hidden.
        widget.Type = config == null ? AchievementsManager.Type.Hidden : config.AchievementType(out overrideBackFrameBehavior);
        widget.OverrideBackFrameBehavior = overrideBackFrameBehavior;

        widget.Selectable = config != null;

        // Init comes before Resume, and Put reverses this with Suspend.
        widget.Init(_screenController, config, state, performAnimation);
        widget.Resume();
    }

    public IScrollItem Get(AchievementsRowItemData data)
    {
        AchievementsWidgetRowController row;

        if(_itemsCache.Count == 0)
        {
            // A fresh prefab copy sets the row's remembered height from the prefab, so later
            // reuses can apply it.
            row = (Instantiate(ItemRendererPrefab.gameObject, RectTransform, false)).GetComponent<AchievementsWidgetRowController>();

            data.PreferedHight = row.GetComponent<LayoutElement>().preferredHeight;
        }
        else
        {
            row = _itemsCache.Pop() as AchievementsWidgetRowController;

            // A height of 0 means not yet measured, so the recycled row's own height is taken
            // instead.
            if(data.PreferedHight > 0)
            {
                row.GetComponent<LayoutElement>().preferredHeight = data.PreferedHight;
            }
            else
            {
                data.PreferedHight = row.GetComponent<LayoutElement>().preferredHeight;
            }
        }

        row.RectTransform.gameObject.SetActive(true);

        // Initialize widgets.
        var iterator = row.RectTransform.GetComponentsInChildren<AchievementsWidgetController>().GetEnumerator();

        // Existing child widgets are reused in order. If the row has fewer than data.Count, the
        // screen controller creates the rest, and surplus widgets keep the blank state Put gave
        // them.
        for(var i = 0; i < data.Count; ++i)
        {
            var widget = (iterator.MoveNext() ? iterator.Current as AchievementsWidgetController : null) ?? _screenController.CreateWidget<AchievementsWidgetController>(row.GetComponent<RectTransform>(), false);

            InitWidget(widget, data[i].Config, data[i].State, _cache.ShouldAnimate(data[i].Config));

            data[i].Controller = widget;

            // Restores the highlight when this entry is the cache's selected uid; null configs are
            // skipped.
            if(data[i].Config != null && string.Equals(_cache.SelectedUid, data[i].Config.Uid))
            {
                widget.SetSelection();
            }
        }

        return row;
    }

    public void Put(IScrollItem item, AchievementsRowItemData data)
    {
        var row = item as AchievementsWidgetRowController;
        // Cleanup widgets.
        foreach (var t in row.RectTransform.GetComponentsInChildren<AchievementsWidgetController>())
        {
            t.Selectable = false;
            // Blanks every widget so a pooled row holds no config or state.
            t.Init(_screenController, null, null, false);
            t.Suspend();
        }

        item.RectTransform.gameObject.SetActive(false);

        _itemsCache.Push(item);
    }

    public void ClearAssetCache()
    {
        // Only pooled rows are destroyed, not rows on screen; items that are not MonoBehaviours
        // are dropped from the stack without being destroyed.
        var monoBehaviours = (from item in _itemsCache select item as MonoBehaviour into behaviour where behaviour != null select behaviour.gameObject).ToArray();

        Array.ForEach(monoBehaviours, UnityEngine.Object.Destroy);

        _itemsCache.Clear();
    }

    protected override void Awake()
    {
        base.Awake();
        // Set factory to be called by scroll controller when it requires instance of a UiItem to
        // be put on the scroll view.
        SetFactory(this);
    }
}

/// <summary>
/// One row of entries plus its measured preferred height, where 0 means unmeasured.
/// </summary>
public class AchievementsRowItemData : List<AchievementsRowData>
{
    public float PreferedHight
    {
        get;
        set;
    }

    public override string ToString()
    {
        // Lists each entry's state uid, or "null" where the state is missing.
        return this.Select(a => a.State == null ? "null" : a.State.AchievementUid).ToText("achievements data");
    }
}

public class AchievementsRowData
{
    public Color Color
    {
        get;
        set;
    }

    public AchievementsConfig Config
    {
        get;
        set;
    }

    public AchievementsState State
    {
        get;
        set;
    }

    public AchievementsWidgetController Controller
    {
        get;
        set;
    }
}
