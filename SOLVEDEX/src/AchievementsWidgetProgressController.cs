/*
 * Shows the selected achievement from a tab cache: its icon widget, tier colour, name,
 * description, progress, state text, and a reward counter. Init does all of this in one pass. It
 * creates the icon widget once and reuses it, and it must set _type before CurrentColor reads it.
 * It also fills the progress text through SetUpProgressIndicator. Init only creates the Align
 * enumerator and keeps it in _current. When Align runs, it lays out the name and description
 * strips and scrolls an overlong description back and forth. EnqueueEffect puts a currency amount
 * and icon into the reward counter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SOLVEDEX;
using DG.Tweening;
using PBConfig;
using PBGame;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AchievementsWidgetProgressController : MonoBehaviour
{
    [SerializeField] private RectTransform _icon;
    [SerializeField] private LocalizedText _name;
    [SerializeField] private LocalizedText _description;
    [SerializeField] private LocalizedText _achievementState;
    [SerializeField] private Image _filler;
    [SerializeField] private Button _button;
    [SerializeField] private Text _stat;
    [SerializeField] private Image _backStat;
    [SerializeField] private RectTransform _tickerContainer;
    [SerializeField] private RectTransform _nameContainer;
    [SerializeField] private RectTransform _descriptionContainer;

    [SerializeField] private RectTransform _backStatImageContainer;

    [SerializeField]
    private Text _rewardCounterText;

    [SerializeField] private AsyncRawImage _rewardCounterIcon;

    [SerializeField] private Transform _coinsImageTransform;
    [SerializeField] private Image _coinsImageShine;

    [SerializeField] private Transform _gemsImageTransform;
    [SerializeField] private Image _gemsImageShine;

    private IEnumerator _current;

    private AchievementsScreenController _screenController;

    private Tweener _tweener;
    private AchievementsManager.Type _type;
    private AchievementsWidgetController _widget;

    private readonly Queue<Pair> _effects = new Queue<Pair>();

    public string Uid { get; private set; }

    public void EnqueueEffect(string currency, long value)
    {
        DisplayAward(currency, value);
    }
    
    public void Init(AchievementsScreenController.ITabCache cache)
    {
        PBConfig.AchievementsConfig config = cache.GetSelected();
        PBGame.AchievementsState state = cache.GetState(config);
        // If either config or state is null, only Uid is cleared, and everything shown stays as
        // the previous Init left it.
        if(object.ReferenceEquals(null, config) || object.ReferenceEquals(null, state))
        {
            Uid = null;
            return;
        }
        // The widget is created on the first successful Init and reused after that, so repeated
        // calls never stack extra widgets under the icon.
        _widget = _widget ?? _screenController.CreateWidget<AchievementsWidgetController>(_icon.transform.GetComponent<RectTransform>(), false);
        Uid = config.Uid;
        bool ratio;
        _type = config.AchievementType(out ratio);
        _widget.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        _widget.Init(_screenController, config, state, false, true);
        _widget.ResetSelection();
        _backStat.color = _filler.color = _button.image.color = CurrentColor();
        // The old listeners are removed first so that calling Init again does not add OnClick a
        // second time.
        _button.onClick.RemoveAllListeners();
        _button.onClick.AddListener(OnClick);
        // The " :" suffix is part of the name text, so Align measures it when sizing the name
        // container.
        _name.text = config.Name + " :";
        _description.text = config.Description;
        SetUpProgressIndicator(cache);
        _current = Align();
    }

    /// <summary>
    /// Returns the icon's world position; the z component is dropped by the conversion to Vector2.
    /// </summary>
    public Vector2 GetARewardIconTransform()
    {
        return _rewardCounterIcon.transform.position;
    }

    

    private void SetUpProgressIndicator(AchievementsScreenController.ITabCache cache)
    {
        PBConfig.AchievementsConfig config = cache.GetSelected();
        PBGame.AchievementsState state = cache.GetState(config);
        _achievementState.SetTextId(GetTextId(cache.GetState(config).State()));
        double value = GetEvaluatedValue<double>(cache, config.ProgressExpression);
        int goal;
        // A goal that parses as an integer caps the shown value. For example, progress 7.5 with
        // goal "5" shows "5/5", and progress 3 shows "3/5".
        if(!string.IsNullOrEmpty(config.GoalExpression) && int.TryParse(config.GoalExpression, out goal))
        {
            if(goal < value) value = goal;
        }
        else
        {
            // Without a numeric goal, the display is binary. It shows "1/1" only when Expression
            // evaluates successfully and reports unlocked, and "0/1" otherwise.
            goal = 1;
            bool unlocked;
            value = cache.AppController.LuaManager.Evaluate(config.Expression, out unlocked) && unlocked ? 1 : 0;
        }
        _stat.text = value + "/" + goal;
        // Rebuilds the stat background layout right away so that it fits the new text in this
        // frame.
        LayoutRebuilder.ForceRebuildLayoutImmediate(_backStatImageContainer);
    }

    private string GetTextId(AchievementsManager.State state)
    {
        switch(state)
        {
            case AchievementsManager.State.Locked:
                return "LOCKED";
            case AchievementsManager.State.Rewarded:
                return "COMPLETED";
            case AchievementsManager.State.Unlocked:
                return "IN_PROGRESS";
            case AchievementsManager.State.Achieved:
                return "ACH_DETAILS_REWARD";
            // Any unlisted state gets the same text as Unlocked.
            default:
                return "IN_PROGRESS";
        }
    }

    private T GetEvaluatedValue<T>(AchievementsScreenController.ITabCache cache, string expression)
    {
        Debug.LogError(expression);
        T value;
        // The success flag of Evaluate is not checked, so the caller gets whatever value Evaluate
        // wrote to the out parameter.
        cache.AppController.LuaManager.Evaluate<T>(expression, out value);
        return value;
    }

    
    
    private IEnumerator Align()
    {
        // Waits one frame before reading rect widths, so the sizes reflect the texts that Init
        // just assigned.
        yield return null;
        _nameContainer.anchoredPosition = new Vector2(12, 0);
        _nameContainer.sizeDelta = new Vector2(_name.rectTransform.rect.width + 12, 0);

        // The description strip starts after the name container plus a 12-unit gap and takes the
        // rest of the ticker. For example, a 400-wide ticker with a 100-wide name gives a 112-wide
        // name container, a description at x = 124, and a width of 400 - 112 - 12 = 276.
        _descriptionContainer.anchoredPosition = new Vector2(_nameContainer.rect.width + 12, 0);
        _descriptionContainer.sizeDelta = new Vector2(_tickerContainer.rect.width - _nameContainer.rect.width - 12, 0);

        _description.rectTransform.anchoredPosition = new Vector2(0, 0);
        // The scrolling only happens when the description is wider than its strip. Otherwise the
        // coroutine ends at once with the text left-aligned.
        if(_description.rectTransform.sizeDelta.x > _descriptionContainer.sizeDelta.x)
        {
            while(gameObject.activeSelf)
            {
                // Each cycle pauses for about one second, then moves left at 30 units per second
                // until the overflow is revealed. It pauses again, then moves back right at 80
                // units per second until x is 0 or more. For example, 100 units of overflow takes
                // about 3.3 s to reveal and 1.25 s to return.
                for(float time = Time.deltaTime; time < 1; time += Time.deltaTime) yield return null;
                while(_description.rectTransform.anchoredPosition.magnitude < _description.rectTransform.rect.width - _descriptionContainer.rect.width)
                {
                    _description.rectTransform.anchoredPosition += Vector2.left*Time.deltaTime*30;
                    yield return null;
                }
                for(float time = Time.deltaTime; time < 1; time += Time.deltaTime) yield return null;
                while(_description.rectTransform.anchoredPosition.x < 0)
                {
                    _description.rectTransform.anchoredPosition += Vector2.right*Time.deltaTime*80;
                    yield return null;
                }
            }
        }
        // Clearing _current marks that the layout pass has finished.
        _current = null;
    }

    private void OnClick()
    {
    }
    
    private void Awake()
    {
        // Init and CurrentColor both go through this parent screen controller, so it must be found
        // before either of them runs.
        _screenController = transform.GetComponentInParent<AchievementsScreenController>();
    }

    private Color CurrentColor()
    {
        switch(_type)
        {
            case AchievementsManager.Type.Default:
                return _screenController.AppController.AppSettings.GetAchievementsColorPalete().IndividualBase;
            case AchievementsManager.Type.Bronze:
                return _screenController.AppController.AppSettings.GetAchievementsColorPalete().BronzeBase;
            case AchievementsManager.Type.Silver:
                return _screenController.AppController.AppSettings.GetAchievementsColorPalete().SilverBase;
            case AchievementsManager.Type.Gold:
                return _screenController.AppController.AppSettings.GetAchievementsColorPalete().GoldBase;
        }
        // A type outside the four listed tiers shows as magenta.
        return Color.magenta;
    }

    private void DisplayAward(string currency, long value)
    {
        // Zero and negative amounts are ignored, so the sign written below is always "+". For
        // example, 250 becomes "+250" before ToCurrency formats it.
        if (value <= 0)
        {
            return;
        }

        _rewardCounterText.text =
            string.Format("{0}{1}", value > 0 ? "+" : "-", value)
                .ToCurrency();

        // The icon is loaded by the lowercased currency name.
        _rewardCounterIcon.Load(currency.ToLower());
    }

    

    private struct Pair
    {
        public string Currency;
        public long Value;
    }
}
