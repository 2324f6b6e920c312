/*
 * Shows the header for the selected achievements category: a localized caption, an icon, and a
 * progress bar with an achieved/total caption. SetStatus computes the target fill fraction and
 * starts the UpdateProgress coroutine only if none is running. A running coroutine picks up the
 * new _target on its next frame. The first run snaps the bar to the target, and later runs ease
 * toward it frame by frame using a speed from the AppController set by Init.
 */
using System.Collections;
using System.Linq;
using SOLVEDEX;
using UnityEngine;
using UnityEngine.UI;

public class AchievementsWidgetHeadController : MonoBehaviour
{
    [SerializeField]
    private AsyncRawImage _icon;

    [SerializeField]
    private LocalizedText _caption;

    [SerializeField]
    private Text _progressCaption;

    [SerializeField]
    private RectTransform _progressGroup;

    [SerializeField]
    private Image _progressFiller;

    [SerializeField]
    private Image _progressHead;

    [SerializeField]
    private Image _progressTail;

    private AppController _appController;

    private Coroutine _coroutine;

    private float _target;

    /// <summary>
    /// -1 marks that the bar has never been drawn, which makes the first UpdateProgress snap
    /// instead of animate.
    /// </summary>
    private float _current = -1;

    public void Init(AppController appController)
    {
        _appController = appController;
    }

    public void SetStatus(AchievementsScreenController.CategoryData data)
    {
        _caption.SetTextId("ACH_HEAD_CAPTION_" + data.Category.ToString().ToUpper());
        _icon.Load("ach_icon_head_" + data.Category.ToString().ToUpper(), false);
        this.SetAchievementCategoryProgress(data);
        // Reuses a running coroutine rather than starting a second one that would write to the
        // same filler.
        _coroutine = _coroutine ?? StartCoroutine(this.UpdateProgress());
    }

    private void SetAchievementCategoryProgress(AchievementsScreenController.CategoryData data)
    {
        var allConfig = data.Cache.GetAll();
        // For All, the total counts only visible achievements; for a specific category it counts
        // every config in that category.
        var total = data.Category == AchievementsManager.Category.All ? allConfig.Count(a => data.Cache.GetState(a).IsVisible()) : allConfig.Where(a => a.Category() == data.Category).ToArray().Length;
        var achieved = data.Category == AchievementsManager.Category.All ? allConfig.Count(a => data.Cache.GetState(a).IsAchieved()) : allConfig.Where(a => a.Category() == data.Category).ToArray().Count(a => data.Cache.GetState(a).IsAchieved());
        _progressCaption.text = achieved + "/" + total;
        // E.g. 3 achieved of 12 gives the caption 3/12 and a target of 0.25.
        this._target = (float)achieved / (float)total;
    }

    private IEnumerator UpdateProgress()
    {
        if (_current < 0)
        {
            // Fill width is the group width minus the head and tail widths, scaled by the
            // fraction: a 400 wide group with 20 wide ends at 0.25 gives 90.
            this._progressFiller.rectTransform.sizeDelta = new Vector2((this._progressGroup.rect.width - this._progressHead.rectTransform.rect.width - this._progressTail.rectTransform.rect.width) * this._target, this._progressGroup.rect.height);
            _current = _target;
        }
        else
        {
            while (_target - _current != 0)
            {
                // Moves a share of the remaining gap proportional to speed and frame time, so the
                // bar slows as it nears the target.
                _current += (_target - _current) * _appController.AppSettings.HeadProgressSpeed * Time.deltaTime;
                // Clamps any overshoot. When progress drops, the value is still above the target
                // after one step, so it lands on the target at once.
                _current = _target < _current ? _target : _current;
                this._progressFiller.rectTransform.sizeDelta = new Vector2((this._progressGroup.rect.width - this._progressHead.rectTransform.rect.width - this._progressTail.rectTransform.rect.width) * _current, this._progressGroup.rect.height);
                yield return new WaitForEndOfFrame();
            }
        }

        // Cleared so the next SetStatus starts a fresh coroutine.
        _coroutine = null;
    }
}
