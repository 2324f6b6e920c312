/*
 * Fills a category card with a localized name, a description and an achieved-over-total count, and
 * forwards clicks to the parent AchievementsGroupTotalController with a select sound. Text ids are
 * built from the upper-cased category name, e.g. Combat gives ACH_HEAD_CAPTION_COMBAT.
 */
using System.Linq;
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AchievementsWidgetCategoryController : MonoBehaviour
{
    [SerializeField]
    private Button _button;

    [SerializeField]
    private LocalizedText _statistics;

    [SerializeField]
    private LocalizedText _name;

    [SerializeField]
    private LocalizedText _description;

    private AchievementsGroupTotalController _groupController;

    public void Init(AchievementsScreenController.ITabCache cache, AchievementsManager.Category category)
    {
        this._name.SetTextId("ACH_HEAD_CAPTION_" + category.ToString().ToUpper());
        this._description.SetTextId("ACH_BADGE_DESCRIPTION_" + category.ToString().ToUpper());

        var groupConfig = cache.GetAll().Where(a => a.Category() == category).ToArray();
        // Passes the achieved count and the total as format arguments; with 4 of 10 configs
        // achieved the arguments are 4 and 10.
        this._statistics.SetTextId("ACH_BADGE_STATISTICS", groupConfig.Count(a => cache.GetState(a).IsAchieved()), groupConfig.Length);
    }

    private void Awake()
    {
        this._groupController = transform.GetComponentInParent<AchievementsGroupTotalController>();
        // Cleared before adding so the button carries a single OnClick handler.
        _button.onClick.RemoveAllListeners();
        _button.onClick.AddListener(OnClick);
    }

    public void OnClick()
    {
        _groupController.OnCategorySelect(this);
        GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
    }
}
