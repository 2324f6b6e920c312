/*
 * Drives an achievements screen in which one of seven category entries is shown at a time; each
 * entry pairs a category with a tab view and a cache that supplies configs, player states,
 * selection and layout. Init subscribes to two AchievementsManager events, builds the entry table,
 * hides every tab, opens the All entry and then creates the wallet top bar. Category clicks
 * disable the current tab and enable the new one. Achievement clicks try to claim the reward first
 * and then pass the selection to the current tab. Manager events reach whichever tab is current,
 * and OnDestroy removes both subscriptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SOLVEDEX;
using MinoVo;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public partial class AchievementsScreenController : ScreenControllerBase<ScreenParamsBase>
{
    /// <summary>
    /// Used only by the All entry. Enable shows the categories group and the recent widget and
    /// initialises both with the cache. Every other member does nothing or returns zero or null.
    /// </summary>
    [Serializable]
    public class TotalListTab : ITab
    {
        [SerializeField]
        private AchievementsGroupTotalController _categories;
        [SerializeField]
        private AchievementsWidgetRecentController _recent;

        /// <summary>
        /// Both objects are activated before their Init calls run, and the recent widget is
        /// initialised before the categories group.
        /// </summary>
        public void Enable(ITabCache cache)
        {
            _categories.gameObject.SetActive(true);
            _recent.gameObject.SetActive(true);
            _recent.Init(cache);
            _categories.Init(cache);
        }

        public void Redraw(ITabCache cache)
        {
        }

        /// <summary>
        /// Only hides the two objects, so each later Enable initialises both widgets again from the
        /// cache.
        /// </summary>
        public void Disable(ITabCache cache)
        {
            _categories.gameObject.SetActive(false);
            _recent.gameObject.SetActive(false);
        }

        public void SetSelection(ITabCache cache, string targetUid)
        {
        }

        public void OnRewarded(ITabCache cache, PBConfig.AchievementsConfig config)
        {
        }

        /// <summary>
        /// OnRewardClick passes this value to the wallet as the start point of the currency
        /// animation, so rewards claimed on this tab animate from the zero vector.
        /// </summary>
        public Vector2 GetSelectionAnchorPosition()
        {
            return Vector2.zero;
        }

        public Transform GetAnchorTransform()
        {
            return null;
        }

        public void NotifyRewardQuantity(string currency, long value)
        {
        }
    }

    /// <summary>
    /// Not in the _tabs table. Init calls Disable(null) on it directly, which works because Disable
    /// never reads its cache.
    /// </summary>
    [Serializable]
    public class CategoryListTab : ITab
    {
        [SerializeField]
        private AchievementsGroupSetController _achievements;
        [SerializeField]
        private AchievementsWidgetProgressController _progress;

        public void Enable(ITabCache cache)
        {
            _achievements.gameObject.SetActive(true);
            _progress.gameObject.SetActive(true);
        }

        public void Redraw(ITabCache cache)
        {
        }

        public void Disable(ITabCache cache)
        {
            _achievements.gameObject.SetActive(false);
            _progress.gameObject.SetActive(false);
        }

        public void SetSelection(ITabCache cache, string targetUid)
        {
            
        }

        public void OnRewarded(ITabCache cache, PBConfig.AchievementsConfig config)
        {
        }

        public Vector2 GetSelectionAnchorPosition()
        {
            return Vector2.zero;
        }

        public Transform GetAnchorTransform()
        {
            return null;
        }

        /// <summary>
        /// Reward quantities reach this method through RewardCurrencyNotifiedHandler whenever this
        /// tab is current.
        /// </summary>
        public void NotifyRewardQuantity(string currency, long value)
        {
            _progress.EnqueueEffect(currency, value);
        }
    }

    /// <summary>
    /// One instance is shared by all six non-All entries, each with its own UnitTabCache. Enable
    /// rebuilds the groups from that cache, and Disable removes them all, so rows from one category
    /// never remain when another category opens.
    /// </summary>
    [Serializable]
    public class SpecialListTab : ITab
    {
        [SerializeField]
        private AchievementsGroupIndividualController _achievements;
        [SerializeField]
        private AchievementsWidgetProgressController _progress;

        /// <summary>
        /// Set in SetSelection from the progress widget before that widget is re-initialised. It
        /// stays at the zero vector until the first selection.
        /// </summary>
        private Vector2 _selectedAnchor;

        /// <summary>
        /// Adds one group per layout row, in row order. It then makes the first config from GetAll
        /// the initial selection. For a UnitTabCache that is the first uid of the first category
        /// group. With no configs, the progress widget stays hidden and no selection is made.
        /// </summary>
        public void Enable(ITabCache cache)
        {
            _achievements.gameObject.SetActive(true);
            _achievements.Init(cache);
            foreach (var row in cache.GetRows())
            {
                _achievements.AddGroup(row);
            }

            var config = cache.GetAll().FirstOrDefault();
            _progress.gameObject.SetActive(config != null);
            if(config == null) return;
            var achievementsCacheUid = config.Uid;
            // The indexer can return null when no row holds the uid. In that case the highlight is
            // skipped, but the cache still records the selection.
            var controller = _achievements[achievementsCacheUid];
            if (controller != null)
            {
                controller.SetSelection();
            }
            cache.Select(achievementsCacheUid);
            _progress.Init(cache);
        }

        /// <summary>
        /// Not part of ITab, so only callers that hold this concrete type can reach it.
        /// </summary>
        public Vector2 GetRewardPosition()
        {
            return Vector2.one;
        }

        public void Redraw(ITabCache cache)
        {
            // If _achievements is null, the cast yields null and the loop runs over an empty array
            // instead.
            var rows = (IEnumerable<AchievementsRowData>)_achievements ?? new AchievementsRowData[] { };
            Debug.Log(rows.ToText("<color=red>call Redraw() on</color>", a =>
                string.Format("{0}: {1} [parse: {2}]",a == null || a.Config == null ? "null" : a.Config.Uid,  a == null || a.State == null ? "null" : a.State.StateCode.ToString(), a == null || a.State == null ? "null" : a.State.State().ToString())));
            // Re-initialises only rows whose state has changed. For example, a LastState that
            // casts to 2 against a StateCode of 2 is skipped, while a StateCode of 3 makes the row
            // re-initialise with the latest state from the cache.
            foreach (var row in rows)
            {
                // ReferenceEquals only checks for a missing reference and does not use Unity's
                // overloaded null comparison.
                if(ReferenceEquals(null, row.Controller)) continue;
                if(row.Controller.LastState == AchievementsManager.State.Hidden) continue;
                if((int) row.Controller.LastState == row.State.StateCode) continue;
                row.Controller.Init(cache.ScreenController, row.Config, cache.GetState(row.Config), true, false);
            }
            if(AppDefinesConverter.SolvedexDebug)
                Debug.LogWarning(rows.Any() ? "redrawing items" : "No items to redraw");
        }

        public void Disable(ITabCache cache)
        {
            _achievements.RemoveAll();
            _achievements.gameObject.SetActive(false);
            _progress.gameObject.SetActive(false);
        }

        /// <summary>
        /// Does nothing unless both the current and the target uid resolve to widgets. The cache is
        /// updated first, so GetSelected and SelectedUid already refer to the target when the
        /// reward is displayed and the handler is evaluated. The categories widget is then
        /// refreshed, and the screen's current tab is redrawn. When the call comes through the
        /// screen, that current tab is this one.
        /// </summary>
        public void SetSelection(ITabCache cache, string targetUid)
        {
            var current = _achievements[cache.GetSelected()];
            var target = _achievements[targetUid];
            if(current == null || target == null) return;
            cache.Select(target.Uid);
            // Read before _progress.Init runs, so the anchor holds the reward icon position the
            // progress widget had before it switched to the target.
            _selectedAnchor = _progress.GetARewardIconTransform();
            current.ResetSelection();
            target.SetSelection();
            _progress.Init(cache);
            cache.AppController.AchievementsManager.DisplayReward(cache.GetSelected());
            cache.AppController.AchievementsManager.GetHandler(cache.SelectedUid).Evaluate(cache.AppController, true);
            cache.ScreenController._achievementsCategories.Init();
            cache.ScreenController.CurrentTab.Redraw(cache.ScreenController.CurrentTabCache);
        }

        /// <summary>
        /// Refreshes the rewarded widget with its latest state and then selects it. That selection
        /// also re-initialises the progress widget and triggers a redraw. A config with no widget
        /// on this tab is ignored.
        /// </summary>
        public void OnRewarded(ITabCache cache, PBConfig.AchievementsConfig config)
        {
            var target = _achievements[config];
            if(target == null) return;
            _achievements.InitWidget(target, config, cache.GetState(config), true);
            SetSelection(cache, config.Uid);
        }

        public Vector2 GetSelectionAnchorPosition()
        {
            return _selectedAnchor;
        }

        public Transform GetAnchorTransform()
        {
            return _progress.transform;
        }

        public void NotifyRewardQuantity(string currency, long value)
        {
            _progress.EnqueueEffect(currency, value);
        }
    }

    public interface ITab
    {
        //the tab will know when it is in front and the screen will show the proper item in the top bar
        void Enable(ITabCache cache);

        //the back button is pressed and should redraw with the latest from the game
        void Redraw(ITabCache cache);

        //Enable false
        void Disable(ITabCache cache);

        //set an item as selected
        void SetSelection(ITabCache cache, string targetUid);

        //achievement has been rewarded, do something to warn about it
        void OnRewarded(ITabCache cache, PBConfig.AchievementsConfig config);

        /// <summary>
        /// OnRewardClick reads this as the start point for the wallet's currency animation.
        /// </summary>
        Vector2 GetSelectionAnchorPosition();

        Transform GetAnchorTransform();

        /// <summary>
        /// Called through RewardCurrencyNotifiedHandler each time the manager raises
        /// RewardCurrencyNotified.
        /// </summary>
        void NotifyRewardQuantity(string currency, long value);
    }

    /// <summary>
    /// Each tab reads its achievement data through this interface. SelectedUid changes only through
    /// Select.
    /// </summary>
    public interface ITabCache
    {
        IConfig Configs { get; }
        IPlayerGame PlayerGame { get; }
        string SelectedUid { get; }
        AppController AppController { get; }
        AchievementsScreenController ScreenController { get; }

        void Select(string uid);
        IEnumerable<PBConfig.AchievementsConfig> GetAll();
        IEnumerable<PBConfig.AchievementsConfig> GetLastAchieved(int count);
        PBConfig.AchievementsConfig GetSelected();
        PBConfig.AchievementsConfig GetConfig(string uid);
        PBGame.AchievementsState GetState(PBConfig.AchievementsConfig config);
        IEnumerable<IEnumerable<string>> GetGroups();
        /// <summary>
        /// In UnitTabCache the rows come from the grid built in its constructor and can contain
        /// null slots.
        /// </summary>
        IEnumerable<IEnumerable<string>> GetRows();
        
        bool ShouldAnimate(PBConfig.AchievementsConfig config);
    }

    private partial class CategoryTabCache : ITabCache
    {
        /// <summary>
        /// Supplies config, player game and AchievementsManager to every member.
        /// </summary>
        private readonly AppController _appController;
        /// <summary>
        /// Derived in Select from the chosen config's category. It holds the enum's default value
        /// until Select runs.
        /// </summary>
        private AchievementsManager.Category _selection;

        public CategoryTabCache(AppController appController, AchievementsScreenController screenController)
        {
            _appController = appController;
            ScreenController = screenController;
        }

        public IConfig Configs
        {
            get { return _appController.Config; }
        }

        public IPlayerGame PlayerGame
        {
            get { return _appController.PlayerGameManager.GetPlayerGame(); }
        }

        public string SelectedUid { get; private set; }

        public AppController AppController
        {
            get { return _appController; }
        }

        public AchievementsScreenController ScreenController { get; private set; }

        public void Select(string uid)
        {
            SelectedUid = uid;
            _selection = GetAll().FirstOrDefault(a => string.Equals(a.Uid, uid)).Category();
        }

        /// <summary>
        /// Collects the states of all configs and keeps those with an accomplished stamp below the
        /// stamp of DateTime.MaxValue, newest first. It fills exactly count slots and pads any
        /// slots left over with DefaultConfig. For example, with count 3 and two stamps of 900 and
        /// 500, the result is the config stamped 900, then the one stamped 500, then DefaultConfig.
        /// A count of 0 gives an empty array.
        /// </summary>
        public IEnumerable<PBConfig.AchievementsConfig> GetLastAchieved(int count)
        {
            var source = GetAll();
            var maxStamp = MinoVo.Util.UnixDateTimeToTimeStamp(DateTime.MaxValue);
            // The query is lazy, so states are fetched and sorted only on the first MoveNext.
            var iterator = source.Select(a => _appController.AchievementsManager.GetState(a)).Where(a => a != null && a.AccomplishedTimeStamp < maxStamp).OrderByDescending(a => a.AccomplishedTimeStamp).GetEnumerator();
            var idx = 0;
            var handlers = new PBConfig.AchievementsConfig[count];
            while (idx < count && source != null)
            {
                // Maps each state back to its config by AchievementUid. If no config matches, that
                // slot is null.
                handlers[idx++] = iterator.MoveNext() && iterator.Current != null &&
                                  iterator.Current.AccomplishedTimeStamp < maxStamp ? source.FirstOrDefault(a => a.Uid == iterator.Current.AchievementUid) : AchievementsManager.DefaultConfig;
            }
            return handlers;
        }

        /// <summary>
        /// Builds a new locked placeholder config on every call from the selected category. For
        /// example, the Combat category gives the uid "ach_category_combat".
        /// </summary>
        public PBConfig.AchievementsConfig GetSelected()
        {
            var innerConfig = new PBConfig.AchievementsConfig
            {
                Uid = "ach_category_" + _selection.ToString().ToLower(),
                Name = "category_default",
                Image = "ach_icon_locked",
                CategoryCode = _selection.ToString(),
                IsLocked = true
            };
            return innerConfig;
        }

        public PBConfig.AchievementsConfig GetConfig(string uid)
        {
            return GetAll().FirstOrDefault(a => string.Equals(a.Uid, uid));
        }

        public PBGame.AchievementsState GetState(PBConfig.AchievementsConfig config)
        {
            return _appController.AchievementsManager.GetState(config);
        }

        /// <summary>
        /// Returns every achievement config, whatever its category.
        /// </summary>
        public IEnumerable<PBConfig.AchievementsConfig> GetAll()
        {
            return _appController.Config.Get<PBConfig.AchievementsConfig>().Values.Cast<PBConfig.AchievementsConfig>();
        }

        public IEnumerable<IEnumerable<string>> GetGroups()
        {
            throw new NotFiniteNumberException("should return all groups");
        }

        public bool ShouldAnimate(PBConfig.AchievementsConfig config)
        {
            return true;
        }
    }

    /// <summary>
    /// Serves one category. The constructor lays the category's uids out into fixed-width rows that
    /// SpecialListTab turns into groups.
    /// </summary>
    private class UnitTabCache : ITabCache
    {
        /// <summary>
        /// Number of slots in each layout row.
        /// </summary>
        private const int ROW_SIZE_I = 9;

        private readonly AchievementsManager.Category _category;
        private readonly AppController _appController;
        /// <summary>
        /// Jagged grid of uids indexed by row and slot. Empty slots are null, and rows that nothing
        /// reached stay null.
        /// </summary>
        private readonly string[][] _layout;
        /// <summary>
        /// Holds one slot per layout row, and every slot starts as null.
        /// </summary>
        private readonly string[] _toAnimate;

        /// <summary>
        /// _category and _appController are assigned before the loop because GetAll reads them. The
        /// first pass puts each config with a parsed location at its row and column, growing the
        /// grid as needed, and defers configs whose location cannot be parsed.
        /// </summary>
        public UnitTabCache(AppController appController, AchievementsScreenController screenController, AchievementsManager.Category category)
        {
            _category = category;
            _appController = appController;
            ScreenController = screenController;
            var late = new List<string>();
            _layout = new string[0][];
            foreach (var config in GetAll())
            {
                int row, col;
                if (!config.ParseGroupAbsLocation(out row, out col))
                {
                    late.Add(config.Uid);
                    continue;
                }

                if (_layout.Length < row + 1)
                {
                    Array.Resize(ref _layout, row + 1);
                }
                _layout[row] = _layout[row] ?? new string[ROW_SIZE_I];
                // The column wraps modulo the row size, so column 11 lands in slot 2 and replaces
                // whatever that slot held. The debug check warns when the column is 9 or more.
                _layout[row][col%ROW_SIZE_I] = config.Uid;
                if (AppDefinesConverter.SolvedexDebug)
                {
                    if(col - col%ROW_SIZE_I > 0) Debug.LogWarning("<color=gray>position out of widget bounds for: </color>" + config.Uid);
                }
            }

            // The second pass puts each deferred uid into the first empty slot in row-major order.
            var index = 0;
            foreach (var uid in late)
            {
                // The index is never reset between deferred uids, so each search resumes at the
                // cell just filled, finds it taken and moves on. For example, if row 0 has slots 0
                // and 2 filled, two deferred uids go to slots 1 and 3.
                do
                {
                    var row = index/ROW_SIZE_I;
                    var col = index%ROW_SIZE_I;
                    if (_layout.Length <= row)
                    {
                        Array.Resize(ref _layout, row + 1);
                    }
                    _layout[row] = _layout[row] ?? new string[ROW_SIZE_I];
                    if (_layout[row][col] != null)
                    {
                        index++;
                        continue;
                    }
                    _layout[row][col] = uid;

                    break;
                } while (true);
            }
            _toAnimate = new string[_layout.Length];
        }

        public IConfig Configs
        {
            get { return _appController.Config; }
        }

        public IPlayerGame PlayerGame
        {
            get { return _appController.PlayerGameManager.GetPlayerGame(); }
        }

        public string SelectedUid { get; private set; }

        public AppController AppController
        {
            get { return _appController; }
        }

        public AchievementsScreenController ScreenController { get; private set; }

        /// <summary>
        /// Only stores the uid. GetSelected looks it up on each call by scanning GetAll.
        /// </summary>
        public void Select(string uid)
        {
            SelectedUid = uid;
        }

        public IEnumerable<PBConfig.AchievementsConfig> GetLastAchieved(int count)
        {
            var source = GetAll();
            var maxStamp = MinoVo.Util.UnixDateTimeToTimeStamp(DateTime.MaxValue);
            var iterator = source.Select(a => _appController.AchievementsManager.GetState(a)).Where(a => a != null && a.AccomplishedTimeStamp < maxStamp).OrderByDescending(a => a.AccomplishedTimeStamp).GetEnumerator();
            var idx = 0;
            var handlers = new PBConfig.AchievementsConfig[count];
            while (idx < count && source != null)
            {
                handlers[idx++] = iterator.MoveNext() && iterator.Current != null &&
                                  iterator.Current.AccomplishedTimeStamp < maxStamp ? source.FirstOrDefault(a => a.Uid == iterator.Current.AchievementUid) : AchievementsManager.DefaultConfig;
            }
            return handlers;
        }

        public PBConfig.AchievementsConfig GetSelected()
        {
            return GetAll().FirstOrDefault(a => string.Equals(SelectedUid, a.Uid));
        }

        public PBConfig.AchievementsConfig GetConfig(string uid)
        {
            return GetAll().FirstOrDefault(a => string.Equals(a.Uid, uid));
        }

        public PBGame.AchievementsState GetState(PBConfig.AchievementsConfig config)
        {
            return _appController.AchievementsManager.GetState(config);
        }

        /// <summary>
        /// Flattens the category groups in group order and maps each uid to its config through the
        /// dictionary. The query is evaluated again on every enumeration.
        /// </summary>
        public IEnumerable<PBConfig.AchievementsConfig> GetAll()
        {
            var configs = _appController.Config.Get<PBConfig.AchievementsConfig>() as IDictionary<string, PBConfig.AchievementsConfig>;
            return from a in _appController.AchievementsManager.GetCategoryGroups(_category) from b in a select configs[b];
        }

        public IEnumerable<IEnumerable<string>> GetGroups()
        {
            return _appController.AchievementsManager.GetCategoryGroups(_category);
        }

        public IEnumerable<IEnumerable<string>> GetRows()
        {
            return from s in _layout select s;
        }

        /// <summary>
        /// Returns true at most once for each uid in _toAnimate, because a match clears its slot. A
        /// null config returns false.
        /// </summary>
        public bool ShouldAnimate(PBConfig.AchievementsConfig config)
        {
            if (config == null) return false;
            var index = Array.FindIndex(_toAnimate, a => string.Equals(a, config.Uid));
            if (index != -1)
            {
                _toAnimate[index] = null;
            }
            return index != -1;
        }
    }

    /// <summary>
    /// Ties a category to the tab view and the cache that Init pairs it with.
    /// </summary>
    public struct CategoryData
    {
        public AchievementsManager.Category Category;
        public ITab Tab;
        public ITabCache Cache;
    }

    [SerializeField]
    private AchievementsWidgetHeadController _achievementsHead;
    [SerializeField]
    private AchievementsWidgetCategoriesController _achievementsCategories;
    
    [SerializeField]
    private TotalListTab _totalListTab;
    [SerializeField]
    private CategoryListTab _categoryListTab;
    [SerializeField]
    private SpecialListTab _specialListTab;

    /// <summary>
    /// Built in Init. _current is -1 until OnCategorySelect finds a category, and CurrentTab,
    /// CurrentTabCache and SelectionAnchor index _tabs with it directly.
    /// </summary>
    private CategoryData[] _tabs;
    private int _current = -1;

    /// <summary>
    /// StartEffect runs effect coroutines through this executor.
    /// </summary>
    private ICoroutineExecutor _executor;

    [SerializeField]
    private GameObject _topBarPrefab;

    /// <summary>
    /// Created at the end of Init. FXTargetAnchor returns its transform.
    /// </summary>
    private UIWalletController _topBarController;

    /// <summary>
    /// Exposes the base class's AppController publicly, so tabs and caches can reach it through
    /// ScreenController.
    /// </summary>
    public AppController AppController
    {
        get
        {
            return base.AppController;
        }
    }

    public Transform FXTargetAnchor
    {
        get { return _topBarController.transform; }
    }

    public ITab CurrentTab
    {
        get { return _tabs[_current].Tab; }
    }

    public ITabCache CurrentTabCache
    {
        get { return _tabs[_current].Cache; }
    }


    /// <summary>
    /// Only AchievementsWidgetController is created: its prefab is loaded from Resources and
    /// instantiated under the parent, and every other type gets null.
    /// </summary>
    public T CreateWidget<T>(RectTransform parent, bool isWorldSpace) where T : MonoBehaviour
    {
        if (typeof(T) == typeof(AchievementsWidgetController))
        {
            var instance = Instantiate(Resources.Load<GameObject>("AchievementWidget"), parent, isWorldSpace).GetComponent<AchievementsWidgetController>() as T;
            // The double cast through object is needed because T is only known to be a
            // MonoBehaviour.
            var debug = ((AchievementsWidgetController)(object) instance).Debug;
            // Returns early when the widget has no debug object or when that object already has a
            // Text. Otherwise it adds a red 16-point Text that uses the first OS font whose name
            // starts with the given prefix.
            if (debug == null || debug.GetComponent<Text>() != null)
            {
                return instance;
            }
            
            var uiText = debug.AddComponent<Text>();
            uiText.font = Font.CreateDynamicFontFromOSFont(Font.GetOSInstalledFontNames().FirstOrDefault(a => a.StartsWith("Co")),
                16);
            uiText.fontSize = 16;
            uiText.color = Color.red;
            return instance;
        }
        if (typeof(T) == typeof(AchievementsWidgetCategoryController))
        {
            return null;
        }
        return null;
    }

    /// <summary>
    /// Entry 0 pairs All with TotalListTab. Each of the six other entries shares SpecialListTab but
    /// builds its own UnitTabCache here, so each layout is computed once per Init. Every tab is
    /// disabled before All opens, which disables the shared tab six times. The wallet top bar is
    /// created last.
    /// </summary>
    protected override void Init()
    {
        AppController.AchievementsManager.CurrentTabRedrawn += TabRedrawnHandler;
        AppController.AchievementsManager.RewardCurrencyNotified += RewardCurrencyNotifiedHandler;
        _tabs = new[]
        {
            new CategoryData{Category = AchievementsManager.Category.All, Tab = _totalListTab, Cache = new CategoryTabCache(AppController, this)},
            new CategoryData{Category = AchievementsManager.Category.Lifetime, Tab = _specialListTab, Cache = new UnitTabCache(AppController, this, AchievementsManager.Category.Lifetime)},
            new CategoryData{Category = AchievementsManager.Category.Combat, Tab = _specialListTab, Cache = new UnitTabCache(AppController, this, AchievementsManager.Category.Combat)},
            new CategoryData{Category = AchievementsManager.Category.Social, Tab = _specialListTab, Cache = new UnitTabCache(AppController, this, AchievementsManager.Category.Social)},
            new CategoryData{Category = AchievementsManager.Category.Kill, Tab = _specialListTab, Cache = new UnitTabCache(AppController, this, AchievementsManager.Category.Kill)},
            new CategoryData{Category = AchievementsManager.Category.Collection, Tab = _specialListTab, Cache = new UnitTabCache(AppController, this, AchievementsManager.Category.Collection)},
            new CategoryData{Category = AchievementsManager.Category.Special, Tab = _specialListTab, Cache = new UnitTabCache(AppController, this, AchievementsManager.Category.Special)},
        };
        // CategoryListTab is outside the table, so it is hidden here directly.
        _categoryListTab.Disable(null);
        _achievementsCategories.Init();
        _achievementsHead.Init(AppController);
        Array.ForEach(_tabs, a =>
        {
            a.Tab.Disable(a.Cache);
        });
        // With _current still -1, the disable step is skipped. All is found at index 0 and
        // enabled.
        OnCategorySelect(AchievementsManager.Category.All);
        var canvas = GetComponentInChildren<Canvas>();
        _topBarController = UIWalletController.Instantiate(canvas.transform);
        _topBarController.Init(AppController);
    }

    public Vector2 SelectionAnchor()
    {
        return _tabs[_current].Tab.GetSelectionAnchorPosition();
    }

    /// <summary>
    /// The clamp comparison is true only for an index inside 0 to length minus 1. For example, -1
    /// clamps to 0, so the comparison fails and nothing is disabled. An unknown category leaves
    /// _current at -1, so no tab is enabled, but the category is still marked as selected.
    /// </summary>
    public void OnCategorySelect(AchievementsManager.Category category)
    {
        if (Mathf.Clamp(_current, 0, _tabs.Length - 1) == _current)
        {
            _tabs[_current].Tab.Disable(_tabs[_current].Cache);
        }
        _current = Array.FindIndex(_tabs, a => a.Category == category);
        if (Mathf.Clamp(_current, 0, _tabs.Length - 1) == _current)
        {
            _tabs[_current].Tab.Enable(_tabs[_current].Cache);
            _achievementsHead.SetStatus(_tabs[_current]);
        }
        _achievementsCategories.SetCategorySelected(category);
    }

    /// <summary>
    /// The reward claim runs before the selection. When a SpecialListTab grants the reward, its
    /// OnRewarded already selects the target, and the SetSelection that follows runs the selection
    /// again.
    /// </summary>
    public void OnAchievementSelected(string targetUid)
    {
        OnRewardClick(targetUid);
        _tabs[_current].Tab.SetSelection(_tabs[_current].Cache, targetUid);
    }

    /// <summary>
    /// Searches all configs for the uid and does nothing if none is found. The wallet's animation
    /// start point is set from the current tab's anchor before TryGetReward runs, so it changes
    /// even when no reward is granted. On success, the categories widget and the current tab are
    /// notified and a tap sound plays.
    /// </summary>
    public void OnRewardClick(string targetUid)
    {
        var config = AppController.AchievementsManager.Config.Get<PBConfig.AchievementsConfig>().Values.Cast<PBConfig.AchievementsConfig>().FirstOrDefault(a => string.Equals(a.Uid, targetUid));
        if(config == null)
        {
            return;
        }
        UIWalletController.SetCurrencyAnimationStartFrom(_tabs[_current].Tab.GetSelectionAnchorPosition());
        if (!AppController.AchievementsManager.TryGetReward(config))
        {
            return;
        }
        _achievementsCategories.OnRewarded(config);
        _tabs[_current].Tab.OnRewarded(_tabs[_current].Cache, config);
        Assets.GameAssets.Scripts.Context.Audio.Generic.GenericContext.SendPlayMessage(Assets.GameAssets.Scripts.Context.Audio.Generic.GenericContext.SoundType.RegularContentTap);
    }

    public void StartEffect<TEffect>(TEffect effect) where TEffect : EffectController {
        _executor.StartCoroutine(effect);
    }

    /// <summary>
    /// Handles the manager's CurrentTabRedrawn event by redrawing whichever tab is current with its
    /// own cache.
    /// </summary>
    void TabRedrawnHandler()
    {
        CurrentTab.Redraw(CurrentTabCache);
    }

    private void RewardCurrencyNotifiedHandler(string currency, long value)
    {
        CurrentTab.NotifyRewardQuantity(currency, value);
    }

    /// <summary>
    /// Removes the two handlers added in Init, so the manager no longer calls into this screen once
    /// it is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        AppController.AchievementsManager.CurrentTabRedrawn -= TabRedrawnHandler;
        AppController.AchievementsManager.RewardCurrencyNotified -= RewardCurrencyNotifiedHandler;
    }
    
}
